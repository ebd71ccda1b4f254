/*
 * The kit's pure rules that the read screens rest on: which failure state a read shows and its
 * words, when a reconnect reads again, how a select narrows and finds its options, and how the
 * read list walks its rows from the keyboard.
 */
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Tests.Surveillance;
using Xunit;

namespace Ixtelio.Tests.Kit;

public class KitRulesTests
{
    [Theory]
    [InlineData(false, ApiFailureKind.Network, IxtelioStateKind.Offline, "state_offline_connection_title")]
    [InlineData(true, ApiFailureKind.Network, IxtelioStateKind.Error, "error title")]
    [InlineData(false, ApiFailureKind.Forbidden, IxtelioStateKind.Error, "error title")]
    public void AFailedReadShowsOfflineWordsOnlyWhenOfflineAndUnreached(
        bool online, ApiFailureKind kind, IxtelioStateKind expected, string title)
    {
        var words = IxtelioFailureWords.From(new KeyStrings(), "error title", "error body", "retry");
        var shown = IxtelioStateChoice.Failure(online, kind);

        Assert.Equal(expected, shown);
        Assert.Equal(title, words.For(shown).Title);
    }

    [Theory]
    [InlineData(IxtelioStateKind.Offline, true, true)]
    [InlineData(IxtelioStateKind.Offline, false, false)]
    [InlineData(IxtelioStateKind.Error, true, false)]
    public void OnlyAnOfflineStateIsReadAgainOnReconnect(IxtelioStateKind shown, bool online, bool again)
    {
        Assert.Equal(again, IxtelioStateChoice.ReadAgainOnReconnect(shown, online));
    }

    private static readonly IReadOnlyList<IxtelioOption> Fruit =
        [new("Mango", "m"), new("Summary", "s"), new("Apple", "a"), new("apple", "a2")];

    [Theory]
    [InlineData("", "Mango,Summary,Apple,apple")]
    [InlineData("MA", "Mango,Summary")]
    [InlineData("kiwi", "")]
    public void ASelectNarrowsByLabelIgnoringCase(string query, string labels)
    {
        Assert.Equal(labels, string.Join(",", IxtelioOptionSearch.Filter(Fruit, query).Select(o => o.Label)));
    }

    [Fact]
    public void ASelectFindsTheFirstExactLabelOrNothing()
    {
        Assert.Equal("a", IxtelioOptionSearch.Find(Fruit, "APPLE").Value);
        Assert.Null(IxtelioOptionSearch.Find(Fruit, "App"));
    }

    [Theory]
    // Down from row 2 of 10 moves to 3; Up from the first row, or Down from the last, is the platform's.
    [InlineData(2, 0, 9, IxtelioListKey.Down, IxtelioListStep.Move, 3)]
    [InlineData(0, 0, 9, IxtelioListKey.ShiftTab, IxtelioListStep.Platform, 0)]
    [InlineData(9, 0, 9, IxtelioListKey.Tab, IxtelioListStep.Platform, 9)]
    // A focus past the realized rows (4..6) starts from the nearest of them.
    [InlineData(8, 4, 6, IxtelioListKey.Up, IxtelioListStep.Move, 5)]
    public void TheListWalksItsRowsAndLeavesTheEdgesToThePlatform(
        int focused, int first, int last, IxtelioListKey key, IxtelioListStep step, int index)
    {
        var direction = IxtelioListWalk.Direction(key);

        Assert.NotNull(direction);
        Assert.Equal(new IxtelioListMove(step, index), IxtelioListWalk.Next(focused, first, last, 10, direction.Value));
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Ixtelio.Desktop.Foundation;
using Windows.Networking.Connectivity;
using Windows.System;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>
/// The list a host reads its data into. Loading and failure are states of that list, not
/// replacements for the page, so the page's own banner (a save failure, say) stays visible
/// while a read is in flight or has failed.
/// </summary>
public sealed partial class IxtelioReadList : UserControl
{
    private enum Phase { Loading, Rows, Empty, Failure }

    private readonly ObservableCollection<object> _visibleRows = [];
    private IReadOnlyList<object> _rows = [];
    private IReadOnlyList<object> _matches = [];
    private const int PageSize = 20;   // How many rows the first page, and each "show more", shows.
    private int _shown = PageSize;     // How many of the matches are in the list.
    private string _query = string.Empty;
    private IxtelioReadListTexts? _texts;
    private Phase _phase;
    private ApiFailureKind _failureKind;
    private IxtelioFailureWords? _failureWords;
    private IxtelioStateKind _shownKind;
    private bool _watchingNetwork;

    public IxtelioReadList()
    {
        InitializeComponent();
        List.ItemsSource = _visibleRows;
        StateView.RetryRequested += (_, _) => RetryRequested?.Invoke(this, EventArgs.Empty);
        // Network status is process-wide, so the list holds the handler only while it is open; a
        // host may have no list for the whole of a connectivity episode.
        Loaded += (_, _) => WatchNetwork(true);
        Unloaded += (_, _) => WatchNetwork(false);
    }

    /// <summary>Fires when the reader asks the list to read again (its action).</summary>
    public event EventHandler? RetryRequested;

    /// <summary>Fires when the reader activates a row with Enter or Space on the row itself — the
    /// host's job to act on it, not the list's to presume.</summary>
    public event EventHandler<IxtelioReadRowEventArgs>? RowActivated;

    /// <summary>The row's data template. The host builds it and hands it over, so the widget
    /// layer never depends on the data layer just to name a template.</summary>
    public DataTemplate? ItemTemplate
    {
        get => List.ItemTemplate;
        set => List.ItemTemplate = value;
    }

    /// <summary>The text a row is searched by (nullable: a host may assign none -- the widget
    /// then uses each row's own ToString()).</summary>
    public System.Func<object, string>? SearchText { get; set; }

    /// <summary>Puts the focus on what the list offers first — a row, the search box or the
    /// retry action of a failure, as the list walk picks. Reports whether anything took it.</summary>
    public bool FocusContent()
    {
        IxtelioStateKind shown = _shownKind;
        // Retry is offered only for Error and Offline, and only when a retry label exists, because
        // an empty label means no action is shown.
        bool canRetry = shown == IxtelioStateKind.Error || shown == IxtelioStateKind.Offline;
        IxtelioListEntry entry = IxtelioListWalk.Entry(
            _phase == Phase.Rows && _matches.Count > 0,
            SearchField.Visibility == Visibility.Visible,
            canRetry && StateView.RetryLabel.Length > 0);
        switch (entry)
        {
            case IxtelioListEntry.Row:
                return FocusFirstRow();
            case IxtelioListEntry.Search:
                Search.FocusBox();
                return true;
            case IxtelioListEntry.Retry:
                StateView.FocusRetry();
                return true;
            default:
                return false;
        }
    }

    /// <summary>Focuses the row with that key, if the list shows it. Reports whether it did.</summary>
    public bool FocusRow(string key)
    {
        // Without a XamlRoot the control is not in a live tree, so the focus cannot be set.
        if (string.IsNullOrEmpty(key) || List.XamlRoot is null)
        {
            return false;
        }
        for (int index = 0; index < List.Items.Count; index++)
        {
            if (List.Items[index] is IIxtelioReadRow row && row.Key == key)
            {
                return Reach(index);
            }
        }
        return false;
    }

    /// <summary>Fills the widget's reader-facing words. Until this is called the widget
    /// shows none, whatever the host assigned.</summary>
    public void SetTexts(IxtelioReadListTexts texts)
    {
        _texts = texts;
        SearchField.Label = texts.SearchLabel;
        SearchField.Hint = texts.SearchHint;
        Search.ClearLabel = texts.ClearLabel;
        AutomationProperties.SetName(List, texts.ListLabel);
        AutomationProperties.SetName(MoreButton, texts.MoreLabel);
        Render();
    }

    /// <summary>Asks for the data: the loading state until ShowRows or ShowFailure says how it
    /// turned out.</summary>
    public void ShowLoading()
    {
        _phase = Phase.Loading;
        Render();
    }

    /// <summary>Shows the rows it was given: keeps what the reader typed into the search and the
    /// focused row, and starts over at the first page; opens a state when there are no rows
    /// at all.</summary>
    public void ShowRows(IReadOnlyList<object> rows)
    {
        // Note the focus before the rows change, so a read that brought an unchanged list back
        // keeps the reader on the row they were on.
        string? focusedKey = FocusedKey();
        _rows = rows;
        _shown = PageSize;
        _failureWords = null;
        _phase = Phase.Rows;
        ApplyFilter();
        // A key that is no longer shown, or lies past the first page, falls back to the first row.
        // When no row had the focus, the focus is not moved at all.
        if (focusedKey is not null && !FocusRow(focusedKey))
        {
            FocusFirstRow();
        }
    }

    /// <summary>Shows that the read failed, in place of the rows. The words, and the label
    /// of the retry action, come from the host.</summary>
    public void ShowFailure(ApiFailureKind kind, IxtelioFailureWords words)
    {
        ArgumentNullException.ThrowIfNull(words);
        _phase = Phase.Failure;
        _failureKind = kind;
        _failureWords = words;
        Render();
    }

    /// <summary>Shows a page-level notice — a save failure, or an interrupted edit. Replaces any
    /// notice already showing: rather than stack them, one message at a time. No heading.</summary>
    public void ShowNotice(string message, IxtelioTone tone) => ShowNotice(string.Empty, message, tone);

    /// <summary>Shows a page-level notice with a heading. Replaces any notice already showing,
    /// one message at a time.</summary>
    public void ShowNotice(string title, string message, IxtelioTone tone)
    {
        NoticeBar.Tone = tone;
        NoticeBar.Title = title;
        NoticeBar.Message = message;
        NoticeBar.IsOpen = true;
    }

    /// <summary>Closes the page-level notice. A no-op when none is showing.</summary>
    public void ClearNotice() => NoticeBar.IsOpen = false;

    /// <summary>Clears what the reader typed into the search. A host whose own data changed may
    /// do this in the change: the same text then names a different row, and a leftover filter
    /// would hide a row the reader has no way to find.</summary>
    public void ResetQuery()
    {
        _query = string.Empty;
        Search.Query = string.Empty;
        _shown = PageSize;
        ApplyFilter();
    }

    private string? FocusedKey()
    {
        int focused = FocusedIndex();
        // A row with an empty key cannot be found again by FocusRow, so it yields no key.
        return focused >= 0 && List.Items[focused] is IIxtelioReadRow row && row.Key.Length > 0
            ? row.Key
            : null;
    }

    private bool FocusFirstRow() => List.Items.Count > 0 && Reach(0);

    private void WatchNetwork(bool watch)
    {
        // Loaded and Unloaded can fire more than once; the flag keeps the static handler from
        // being added twice or removed when it was never added.
        if (watch == _watchingNetwork)
        {
            return;
        }
        _watchingNetwork = watch;
        if (watch)
        {
            NetworkInformation.NetworkStatusChanged += OnNetworkStatusChanged;
        }
        else
        {
            NetworkInformation.NetworkStatusChanged -= OnNetworkStatusChanged;
        }
    }

    private void OnNetworkStatusChanged(object? sender)
    {
        DispatcherQueue.TryEnqueue(() =>
        {
            // Runs on the UI thread: the network event can fire on another thread, and _shownKind
            // and the events belong to the UI.
            if (IxtelioStateChoice.ReadAgainOnReconnect(_shownKind, IxtelioConnectivity.IsOnline()))
            {
                RetryRequested?.Invoke(this, EventArgs.Empty);
            }
        });
    }

    private void OnQueryChanged(object? sender, EventArgs e)
    {
        _query = Search.Query;
        // A new search starts again at the first page of 20 rows.
        _shown = PageSize;                 // A new search starts the list over.
        ApplyFilter();
    }

    /// <summary>Enter in the box, or its clear button: into the first row. A no-op when
    /// there is no row, so the clear button on an empty list leaves the focus where it is.</summary>
    private void OnSubmitted(object? sender, EventArgs e)
    {
        // With no match there is no row to reach, so the focus stays in the search box.
        if (_matches.Count > 0)
        {
            FocusFirstRow();
        }
    }

    /// <summary>Shows the next page, and puts the reader where they can tell it ran.</summary>
    /// <remarks>
    /// While rows are still hidden the "more" button stays and keeps the focus; once it is gone
    /// the focus goes to the first row of the new page.
    /// </remarks>
    private void OnMore(object sender, RoutedEventArgs e)
    {
        int previous = _shown;
        _shown += PageSize;
        Render();
        // The button still being visible means more rows remain, so it keeps the focus for the
        // next press.
        if (MoreButton.Visibility == Visibility.Visible)
        {
            MoreButton.Focus(FocusState.Programmatic);
            return;
        }
        // Previous is the old count, which is the index of the first new row; with 20 shown and 35
        // matches, the focus goes to index 20. The Min keeps it in range when fewer rows turned up
        // than were asked for.
        Reach(System.Math.Min(previous, List.Items.Count - 1));
    }

    /// <summary>Folds the reader's search into what the list can show. An empty search shows
    /// every row.</summary>
    private void ApplyFilter()
    {
        // Leading and trailing spaces are ignored, so a query of only spaces shows every row.
        string query = _query.Trim();
        _matches = query.Length == 0
            ? _rows
            : _rows.Where(row => SearchTextOf(row).Contains(query, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
        // The phase depends on _rows, not on _matches: a search that finds nothing stays in Rows,
        // and ShowState's default branch turns it into the no-result state. A read still loading
        // or failed keeps its state until ShowRows.
        if (_phase is Phase.Rows or Phase.Empty)
        {
            _phase = _rows.Count > 0 ? Phase.Rows : Phase.Empty;
        }
        Render();
    }

    private string SearchTextOf(object row) =>
        SearchText is { } searchText ? searchText(row) ?? string.Empty : row.ToString() ?? string.Empty;

    /// <summary>Puts what the reader should see on the surface: the rows and their count, or the
    /// state of the current phase.</summary>
    private void Render()
    {
        IxtelioReadListTexts? texts = _texts;
        // Rows are shown only when the phase is Rows and at least one row matched. Every other
        // case falls through to the state view.
        bool rows = _phase == Phase.Rows && _matches.Count > 0;
        int visible = System.Math.Min(_shown, _matches.Count);

        // The search stays visible while a query is typed even if the data went empty, so the
        // reader can still clear it.
        SearchField.Visibility = _rows.Count > 0 || _query.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        StateView.Visibility = rows ? Visibility.Collapsed : Visibility.Visible;
        RowsRoot.Visibility = rows ? Visibility.Visible : Visibility.Collapsed;
        CountText.Visibility = rows ? Visibility.Visible : Visibility.Collapsed;
        // Visibility is set before this return, so the layout follows the phase even before
        // SetTexts has supplied any words.
        if (texts is null)
        {
            return;                        // No words until the host gives some (SetTexts).
        }
        if (rows)
        {
            // Rows on screen are no failure state, so a later reconnect does not refetch them.
            _shownKind = IxtelioStateKind.Empty;
            SyncVisible(visible);
            CountText.Text = string.Format(CultureInfo.CurrentCulture, texts.CountFormat, visible, _matches.Count);
            MoreButton.Content = texts.MoreLabel;
            MoreButton.Visibility = _matches.Count > visible ? Visibility.Visible : Visibility.Collapsed;
            return;
        }
        // Clearing the visible rows when a state shows means the next rows page starts from an
        // empty collection in SyncVisible.
        _visibleRows.Clear();
        CountText.Text = string.Empty;
        MoreButton.Visibility = Visibility.Collapsed;
        ShowState(texts);
    }

    private void SyncVisible(int visible)
    {
        IReadOnlyList<object> show = [.. _matches.Take(visible)];
        // Appending in place when the old rows are a prefix of the new ones keeps the existing
        // containers and the focus on them; a "show more" then only adds rows instead of
        // rebuilding the whole list.
        if (show.Count > _visibleRows.Count && _visibleRows.SequenceEqual(show.Take(_visibleRows.Count)))
        {
            for (int i = _visibleRows.Count; i < show.Count; i++)
            {
                _visibleRows.Add(show[i]);
            }
            return;
        }
        // An unchanged page leaves the collection alone, so a re-render raises no reset and the
        // focused row keeps its container.
        if (_visibleRows.SequenceEqual(show))
        {
            return;
        }
        // Anything else rebuilds from scratch: the prefix no longer matches, as after a new search
        // or a fresh read.
        _visibleRows.Clear();
        foreach (object row in show)
        {
            _visibleRows.Add(row);
        }
    }

    private void ShowState(IxtelioReadListTexts texts)
    {
        switch (_phase)
        {
            case Phase.Loading:
                SetState(IxtelioStateKind.Loading, string.Empty, texts.LoadingTitle, texts.LoadingBody, string.Empty);
                break;
            case Phase.Empty:
                SetState(IxtelioStateKind.Empty, texts.EmptyIcon, texts.EmptyTitle, texts.EmptyBody, string.Empty);
                break;
            case Phase.Failure:
                ShowFailureState(texts);
                break;
            default:               // _rows had rows, but the search found none
                SetState(IxtelioStateKind.Empty, texts.EmptyIcon, texts.NoResultTitle, texts.NoResultBody, string.Empty);
                break;
        }
    }

    private void SetState(IxtelioStateKind kind, string icon, string title, string body, string retry)
    {
        // _shownKind records what the reader actually sees; both FocusContent and the reconnect
        // check go by it rather than by _phase.
        _shownKind = kind;
        StateView.Kind = kind;
        StateView.Icon = icon;
        StateView.Title = title;
        StateView.Body = body;
        StateView.RetryLabel = retry;
    }

    private void ShowFailureState(IxtelioReadListTexts texts)
    {
        IxtelioStateKind kind = IxtelioStateChoice.Failure(_failureKind);
        IxtelioFailureWords? words = _failureWords;
        string heading = texts.ErrorTitle;
        string body = texts.ErrorBody;
        string retry = texts.RetryLabel;
        if (words is not null)
        {
            (heading, body) = words.For(kind);
            retry = words.RetryLabel;
        }
        // Only the Error kind gets an icon; Offline and other failure kinds show none.
        SetState(kind, kind == IxtelioStateKind.Error ? "error" : string.Empty, heading, body, retry);
    }

    /// <summary>Gives each row container its accessible name.</summary>
    private void OnContainerContentChanging(ListViewBase sender, ContainerContentChangingEventArgs args)
    {
        // Recycled containers are skipped; they get their name when they are filled again.
        if (args.InRecycleQueue || args.Item is not IIxtelioReadRow row ||
            args.ItemContainer is not ListViewItem container)
        {
            return;
        }
        AutomationProperties.SetName(container, row.AccessibleName);
    }

    /// <summary>The keys the list handles itself: Up and Down between rows, Tab where the
    /// platform should not take it, and Enter or Space on the row itself. On the list rather than
    /// on each container, so keys that come through a row's own parts reach this too, before the
    /// parts see the key at all (PreviewKeyDown).</summary>
    private void OnListKeyDown(object sender, KeyRoutedEventArgs e)
    {
        IxtelioListKey key = KeyOf(e);
        int focused = FocusedIndex();
        if (focused < 0)
        {
            return;
        }
        if (IxtelioListWalk.Activates(key))
        {
            Activate(focused, e);
            return;
        }
        IxtelioListDirection? direction = IxtelioListWalk.Direction(key);
        if (direction is not { } toward || List.ContainerFromIndex(focused) is not ListViewItem container)
        {
            return;
        }
        // A Tab or Shift+Tab that should leave the rows is left to the platform.
        if (LeavesTheRowsForThePlatform(key, container, XamlRoot))
        {
            return;
        }
        // The realized bounds let the walk decide moves near the edge of what has containers;
        // Reach then scrolls to create the target one.
        IxtelioListMove move = IxtelioListWalk.Next(focused, FirstRealized(), LastRealized(), List.Items.Count, toward);
        if (move.Step != IxtelioListStep.Move)
        {
            return;
        }
        // Only where the list acts: a keystroke the platform could act on too would do twice.
        e.Handled = true;
        Reach(move.Index);
    }

    /// <summary>Whether the platform should take this key: Shift+Tab from anything but the
    /// row itself, or Tab on the row itself when a part inside it can take the focus.</summary>
    private static bool LeavesTheRowsForThePlatform(IxtelioListKey key, ListViewItem container, XamlRoot? root)
    {
        DependencyObject? focused = root is null ? null : FocusManager.GetFocusedElement(root) as DependencyObject;
        // Shift+Tab from a part inside a row leaves through the platform's own order, back onto
        // the row.
        if (key == IxtelioListKey.ShiftTab && focused != container)
        {
            return true;
        }
        // Tab on the row itself goes into the row's parts when it has any; otherwise the walk
        // handles it.
        return key == IxtelioListKey.Tab && focused == container && HasFocusableChild(container);
    }

    /// <summary>Enter or Space on the row itself. Only on the container: from inside a row the
    /// control acts on its own, and Space is also a checkbox's toggle, which activating the row
    /// must not piggyback.</summary>
    private void Activate(int focused, KeyRoutedEventArgs e)
    {
        // The focus must be on the container itself, so Enter or Space from a part inside the row
        // stays with that part.
        if (List.ContainerFromIndex(focused) is not ListViewItem container || XamlRoot is null ||
            FocusManager.GetFocusedElement(XamlRoot) != container ||
            List.Items[focused] is not IIxtelioReadRow row)
        {
            return;
        }
        e.Handled = true;
        RowActivated?.Invoke(this, new IxtelioReadRowEventArgs(row));
    }

    private static IxtelioListKey KeyOf(KeyRoutedEventArgs e) => e.Key switch
    {
        VirtualKey.Tab => ShiftDown() ? IxtelioListKey.ShiftTab : IxtelioListKey.Tab,
        VirtualKey.Down => IxtelioListKey.Down,
        VirtualKey.Up => IxtelioListKey.Up,
        VirtualKey.Enter => IxtelioListKey.Enter,
        VirtualKey.Space => IxtelioListKey.Space,
        _ => IxtelioListKey.Other,
    };

    /// <summary>Focuses the row at that index, scrolling it in and creating its container first.
    /// Reports whether the jump worked.</summary>
    private bool Reach(int index)
    {
        if (index < 0 || index >= List.Items.Count)
        {
            return false;
        }
        // A virtualized row may have no container until it is scrolled in and laid out;
        // UpdateLayout forces one so the focus can land.
        List.ScrollIntoView(List.Items[index], ScrollIntoViewAlignment.Default);
        List.UpdateLayout();
        // When the container still does not exist, the focus goes to the list itself, so it stays
        // within the widget.
        return (List.ContainerFromIndex(index) is Control container) ? container.Focus(FocusState.Programmatic) : List.Focus(FocusState.Programmatic);
    }

    /// <summary>Which row holds the focus now, by its container; -1 when none of the widget's.</summary>
    private int FocusedIndex()
    {
        if (XamlRoot is null || FocusManager.GetFocusedElement(XamlRoot) is not DependencyObject focused)
        {
            return -1;
        }
        DependencyObject? walk = focused;
        // The focus may sit on a part inside a row, so the walk climbs the visual tree to its
        // container.
        while (walk is not null && walk is not ListViewItem)
        {
            walk = VisualTreeHelper.GetParent(walk);
        }
        // IndexFromContainer returns -1 for a container that is not one of this list's.
        return walk is ListViewItem container ? List.IndexFromContainer(container) : -1;
    }

    /// <summary>The first and last row containers that exist, so a move starts within reach of
    /// them.</summary>
    private int FirstRealized()
    {
        for (int index = 0; index < List.Items.Count; index++)
        {
            if (List.ContainerFromIndex(index) is not null)
            {
                return index;
            }
        }
        return -1;
    }

    private int LastRealized()
    {
        for (int index = List.Items.Count - 1; index >= 0; index--)
        {
            if (List.ContainerFromIndex(index) is not null)
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>Whether any enabled, visible tab stop lies in the tree under this element.</summary>
    private static bool HasFocusableChild(DependencyObject parent)
    {
        int count = VisualTreeHelper.GetChildrenCount(parent);
        for (int index = 0; index < count; index++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(parent, index);
            if (child is Control control && control.IsTabStop && control.IsEnabled && control.Visibility == Visibility.Visible)
            {
                return true;
            }
            if (HasFocusableChild(child))
            {
                return true;
            }
        }
        return false;
    }

    private static bool ShiftDown() =>
        InputKeyboardSource.GetKeyStateForCurrentThread(VirtualKey.Shift).HasFlag(Windows.UI.Core.CoreVirtualKeyStates.Down);
}

/*
 * Shows the people visible to the signed-in user as a searchable list, loading the tree and the
 * user's own profile together on first load, refresh and retry. The loaded tree and review
 * permission are kept in fields, so a language change can rebuild rows and header text without a
 * new request. When a load fails after a tree was already shown, the old rows stay and an offline
 * notice appears; otherwise the list shows the failure. Row buttons and row activation both open a
 * case through the same id parser.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
#pragma warning disable CA1416
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class PeoplePage : IxtelioReadPage
{
    private readonly SurveillanceApi _api;
    private readonly IIxtelioStrings _strings;
    private readonly Action<Guid> _openKyc;
    private SurveillanceTreeView? _tree;
    /// <summary>
    /// Token source of the newest load. A later load or unloading the page cancels it, and
    /// LoadAsync compares against it to drop results that are no longer current.
    /// </summary>
    private CancellationTokenSource? _attempt;
    private bool _canReview;
    private IxtelioReadListTexts ListTexts() => new(
        _strings.Get("local_people_title"), _strings.Get("local_read_search"),
        _strings.Get("local_people_search_hint"), _strings.Get("local_read_clear"),
        _strings.Get("state_loading"), _strings.Get("local_read_loading"),
        _strings.Get("local_read_count"), _strings.Get("local_read_more"),
        _strings.Get("local_people_empty"), _strings.Get("local_people_empty_body"),
        "list", _strings.Get("local_read_no_result_title"),
        _strings.Get("local_read_no_result_body"),
        _strings.Get("local_people_error_title"), _strings.Get("local_people_error_body"),
        _strings.Get("state_retry"));

    private IReadOnlyList<NativeListRow> _rows = [];

    public PeoplePage(
        SurveillanceApi api,
        IIxtelioStrings strings,
        Action<Guid> openKyc)
    {
        this.InitializeComponent();
        _api = api;
        _strings = strings;
        _openKyc = openKyc;
        Loaded += this.OnLoaded;
        Unloaded += (_, _) => _attempt?.Cancel();
        // Search compares each row's accessible name, and anything that is not a NativeListRow
        // searches as empty text.
        ReadList.SearchText = row => row is NativeListRow entry ? entry.AccessibleName : string.Empty;
        ReadList.RetryRequested += async (_, _) =>
        {
            await LoadAsync();
            FocusContent();
        };
        ReadList.RowActivated += (_, args) =>
        {
            if (args.Row is NativeListRow entry && entry.ActionId is { } action)
            {
                Open(action);
            }
        };
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        Header.Title = _strings.Get("local_people_title");
        Header.Subtitle = _strings.Get("local_people_subtitle");
        RefreshButton.Label = _strings.Get("common_refresh");
        if (_tree is not null)
        {
            // Rows carry localized text, so they are rebuilt from the kept tree rather than
            // reused.
            _rows = Rows(_tree, _canReview);
        }
        ReadList.SetTexts(ListTexts());
        ShowRows();
    }

    public void FocusContent()
    {
        if (!ReadList.FocusContent())
        {
            RefreshButton.Focus(FocusState.Programmatic);
        }
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Only the first Loaded event starts a load; later ones keep the rows already shown. A load
        // cut off by leaving the page left it busy and runs again.
        if (_loadedOnce && !RefreshButton.IsBusy)
        {
            return;
        }
        _loadedOnce = true;
        await LoadAsync();
    }

    private async void OnRefresh(object sender, RoutedEventArgs e)
    {
        await LoadAsync();
        this.FocusContent();
    }

    private async Task LoadAsync()
    {
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        RefreshButton.IsBusy = true;
        // Both requests start before either is awaited so they run together. The tree result is
        // checked first, so a tree failure is the one reported when both fail.
        var treeTask = _api.TreeAsync(attempt.Token);
        var profileTask = _api.OwnProfileAsync(attempt.Token);
        var tree = await treeTask;
        // A newer load or unloading replaced this attempt, so its results are dropped without
        // touching the page.
        if (Replaced(attempt))
        {
            return;
        }
        var profile = await profileTask;
        if (Replaced(attempt))
        {
            return;
        }
        RefreshButton.IsBusy = false;
        if (!tree.Succeeded)
        {
            Failed(tree.Failure);
            return;
        }
        if (!profile.Succeeded)
        {
            Failed(profile.Failure);
            return;
        }
        _tree = tree.Value;
        _canReview = profile.Value.CanReview;
        _rows = Rows(_tree, _canReview);
        // Clearing the failure and stamping the confirmation time make later stale notices measure
        // from this success.
        _failure = null;
        _confirmedUtc = IxtelioDateTime.UtcNow();
        ReadList.ClearNotice();
        ReadList.SetTexts(ListTexts());
        ShowRows();
    }

    private IReadOnlyList<NativeListRow> Rows(SurveillanceTreeView tree, bool canReview)
        => tree.Nodes.Select(entry => PeopleTreeRow.From(entry, canReview, _strings)).ToList();

    private void ShowRows()
    {
        Header.Count = _tree is null
            ? string.Empty
            : _strings.Format("local_people_count", _tree.Nodes.Count);
        // The subtitle is the base text plus the scope phrase, with a read-only sentence added
        // when the profile cannot review.
        Header.Subtitle = _tree is null
            ? _strings.Get("local_people_subtitle")
            : _strings.Get("local_people_subtitle") + " "
                + _strings.Format(
                    "local_people_scope",
                    ScopeWords(_tree.Visibility.Scope)) + (_canReview
                    ? string.Empty
                    : " " + _strings.Get("local_people_readonly"));
        if (_tree is not null)
        {
            ReadList.ShowRows(_rows.ToList());
        }
        else
        {
            ShowFailureOrLoading();
        }
    }

    private string ScopeWords(long scope)
        => KycLabels.ScopeKey(scope) is { } key
            ? _strings.Get(key)
            : _strings.Get("local_people_scope_unknown");

    private void Failed(ApiFailure? failure)
    {
        _failure = failure;
        // With earlier rows on screen, the failure becomes a warning notice over them instead of
        // replacing the list.
        if (_tree is not null)
        {
            ReadList.ShowNotice(_strings.Get("state_offline_title"), StaleMessage(), IxtelioTone.Warn);
        }
        else
        {
            ShowFailureOrLoading();
        }
    }

    private void ShowFailureOrLoading()
    {
        // With no tree and no recorded failure, a load is still pending, so the loading state is
        // shown.
        if (_failure is null)
        {
            ReadList.ShowLoading();
            return;
        }
        var text = ReadFailureText.For(
            _failure.Kind,
            _failure.Message,
            _strings,
            ReadFailureWords.People);
        ReadList.ShowFailure(
            _failure.Kind,
            IxtelioFailureWords.From(_strings, text.Title, text.Body, text.Retry));
    }

    private string StaleMessage() => ReadFailureText.Stale(
        _confirmedUtc,
        _strings,
        "local_people_stale",
        "local_people_stale_now",
        "local_kyc_not_recorded");

    private void OnRowAction(object sender, RoutedEventArgs e)
    {
        if (sender is Button { Tag: string id })
        {
            Open(id);
        }
    }

    private void Open(string id)
    {
        // Only ids made of kyc: followed by a Guid open a case. For example,
        // kyc:0f8fad5b-d9cb-469f-a165-70867728950e passes the part after the four-character
        // prefix, and any other id is ignored.
        if (id.StartsWith("kyc:", StringComparison.Ordinal)
            && Guid.TryParse(id[4..], out var userId))
        {
            _openKyc(userId);
        }
    }

    /// <summary>
    /// True when the attempt was cancelled or is no longer the one stored in _attempt.
    /// </summary>
    private bool Replaced(CancellationTokenSource attempt)
        => attempt.IsCancellationRequested || !ReferenceEquals(attempt, _attempt);
}

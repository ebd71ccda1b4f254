/*
 * Shows the signed-in user's identity-check profile, protection settings and own application with
 * its documents. A user allowed to review also gets a queue of other applications and a
 * field-by-field review of one of them. LoadAsync reads the profile first, then the own
 * application and security settings in parallel, then the queue. It stores the answers in fields
 * and calls Render, which discards and rebuilds every panel from those fields, and ShowPhase,
 * which chooses between the state view and the content. Writes go through confirmation dialogs,
 * take the shared write token and replace the stored state with the backend's answer before
 * re-rendering. Each kind of request has its own cancellation source, and an answer is dropped
 * when its source was cancelled or superseded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;
using Ixtelio.Shared.Contracts.Surveillance;
using Ixtelio.Shared.Kernel;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// Проверка личности. Страница показывает собственный профиль, переключатели
/// защиты и собственную заявку с документами. Проверяющему дополнительно
/// показываются очередь заявок и разбор выбранной заявки по полям.
///
/// <para>
/// Читателю без права записи (<c>canChange=false</c>) переключатель кода по
/// почте не показывается. Отказ записи и офлайн не очищают черновик - при сбое
/// уже прочитанная заявка остается на экране с предупреждением об устаревании.
/// </para>
/// </summary>
public sealed partial class KycPage : IxtelioReadPage
{
    /// <summary>
    /// Cards of the own form only, in the order they were rendered; review cards are never added
    /// here, so FocusContent and SaveAsync only ever reach the user's own fields.
    /// </summary>
    private readonly List<KycFieldCard> _cards = new();
    /// <summary>
    /// Validation problems keyed by field path. They outlive a Render so the rebuilt cards can show
    /// them again, and a card drops its entry on its first edit.
    /// </summary>
    private readonly Dictionary<string, KycDraftProblem> _problems = new();

    private readonly SurveillanceApi _api;
    private readonly IIxtelioStrings _strings;

    /// <summary>
    /// Drafts built from _own by KycDraft.Build; each own card holds one of these instances, which
    /// CardOf later finds by reference.
    /// </summary>
    private IReadOnlyList<KycFieldDraft> _drafts = Array.Empty<KycFieldDraft>();
    /// <summary>
    /// The page counts as loaded only when both _profile and _own are set; _review always belongs
    /// to the user in _reviewUserId.
    /// </summary>
    private KycOwnProfileView? _profile;
    private KycProfileView? _own;
    private SecurityPreferenceView? _security;
    private KycQueueView? _queue;
    private KycProfileView? _review;
    /// <summary>
    /// Per-panel failures: each is rendered inside its own panel and never replaces the whole page.
    /// </summary>
    private ApiFailure? _securityFailure;
    private ApiFailure? _queueFailure;
    private ApiFailure? _reviewFailure;
    /// <summary>
    /// Set while a review is open and kept across reloads, so the end of LoadAsync reads the same
    /// review again.
    /// </summary>
    private Guid? _reviewUserId;

    /// <summary>
    /// A newer page load or review read cancels the older one through these sources, and the
    /// Unloaded handler cancels all four.
    /// </summary>
    private CancellationTokenSource? _attempt;
    private CancellationTokenSource? _reviewAttempt;
    /// <summary>
    /// Shared by every write and by queue refreshes through WriteToken, so starting either cancels
    /// whichever was still running.
    /// </summary>
    private CancellationTokenSource? _write;
    private CancellationTokenSource? _documentAttempt;
    /// <summary>
    /// Controls of the current render, kept so SetBusy, FocusContent and the queue chooser can
    /// enable or focus them after they are built.
    /// </summary>
    private Button? _saveButton;
    private Button? _submitButton;
    private Button? _reviewBack;
    private Button? _queueReview;
    private IxtelioSelect? _queueSelect;
    /// <summary>
    /// True while a document is being downloaded and opened; further open clicks are ignored until
    /// it is reset.
    /// </summary>
    private bool _opening;

    /// <summary>
    /// Loaded starts the first read; Unloaded cancels every pending request so no answer is applied
    /// after the page has left the tree.
    /// </summary>
    public KycPage(SurveillanceApi api, IIxtelioStrings strings)
    {
        InitializeComponent();
        _api = api;
        _strings = strings;
        Loaded += OnLoaded;
        Unloaded += (_, _) =>
        {
            _attempt?.Cancel();
            _reviewAttempt?.Cancel();
            _write?.Cancel();
            _documentAttempt?.Cancel();
        };
        ApplyLanguage();
    }

    /// <summary>
    /// Render runs here so that every panel is rebuilt and its text is read again from _strings;
    /// ShowPhase redoes the state view and header count.
    /// </summary>
    public void ApplyLanguage()
    {
        Header.Title = _strings.Get("local_kyc_title");
        Header.Subtitle = _strings.Get("local_kyc_subtitle");
        RefreshButton.Label = _strings.Get("common_refresh");
        AutomationProperties.SetName(ContentScroll, Header.Title);
        Render();
        ShowPhase();
    }

    /// <summary>
    /// Focus goes, in order of preference, to the open review's close button, the first own field,
    /// the content, the retry of the failure view, and finally the refresh button.
    /// </summary>
    public void FocusContent()
    {
        if (_reviewUserId.HasValue && _reviewBack != null)
        {
            ReviewHost.StartBringIntoView();
            _reviewBack.Focus(FocusState.Programmatic);
            return;
        }

        var first = _cards.FirstOrDefault();
        if (first != null)
        {
            first.FocusInput();
            return;
        }

        if (ContentScroll.Visibility == Visibility.Visible)
        {
            ContentScroll.Focus(FocusState.Programmatic);
            return;
        }

        if (_failure != null)
        {
            StateView.FocusRetry();
            return;
        }

        RefreshButton.Focus(FocusState.Programmatic);
    }

    /// <summary>
    /// The review panel is rendered at once in its reading state. Before the first load only the id
    /// is stored, and LoadAsync reads the review at its end.
    /// </summary>
    public void OpenReview(Guid userId)
    {
        _reviewUserId = userId;
        _review = null;
        _reviewFailure = null;
        Render();
        if (_loadedOnce) _ = LoadReviewAsync(userId);
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Loaded can fire again when the page is re-inserted into the tree. Only the first time
        // triggers a load; later loads come from Refresh, Retry or a write. A load cut off by
        // leaving the page left it busy and runs again.
        if (_loadedOnce && !_busy) return;
        _loadedOnce = true;
        await LoadAsync();
    }

    private async void OnRefresh(object sender, RoutedEventArgs e)
    {
        await LoadAsync();
        FocusContent();
    }

    private void OnRetry(object? sender, EventArgs e) => _ = LoadAsync();

    /// <summary>
    /// Starts a fresh attempt and cancels the previous one; after every await Replaced checks
    /// whether this attempt is still current, and if not, the answer is dropped without touching
    /// state or busy flags.
    /// </summary>
    private async Task LoadAsync()
    {
        _attempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _attempt = attempt;
        SetBusy(true);

        // The profile comes first because its CanReview decides whether the queue is read at all;
        // a failed profile ends the load.
        var profileAnswer = await _api.OwnProfileAsync(attempt.Token);
        if (Replaced(attempt)) return;
        if (!profileAnswer.Succeeded)
        {
            Finished(profileAnswer.Failure);
            return;
        }

        var profile = profileAnswer.Value;

        // Собственная заявка и настройки защиты независимы и запрашиваются
        // параллельно. Сбой только настроек - не повод прятать сводную.
        var ownTask = _api.OwnKycAsync(attempt.Token);
        var securityTask = _api.OwnSecurityAsync(attempt.Token);
        // Both tasks are started before either is awaited. The own application must succeed, while
        // a failed security answer only marks the security panel.
        var own = await ownTask;
        if (Replaced(attempt)) return;
        var security = await securityTask;
        if (Replaced(attempt)) return;
        if (!own.Succeeded)
        {
            Finished(own.Failure);
            return;
        }

        KycQueueView? queue = null;
        ApiFailure? queueFailure = null;
        if (profile.CanReview)
        {
            // A failed queue read is kept in queueFailure and does not fail the load.
            var queueAnswer = await _api.KycQueueAsync(200, 0, attempt.Token);
            if (Replaced(attempt)) return;
            queue = queueAnswer.Value;
            queueFailure = queueAnswer.Failure;
        }

        // State is committed only after every read has returned, so a load cut off halfway leaves
        // the earlier screen unchanged.
        _profile = profile;
        _own = own.Value;
        _security = security.Value;
        _securityFailure = security.Failure;
        _queue = queue;
        _queueFailure = queueFailure;
        // Rebuilding drafts here replaces any unsaved text in the cards and clears the problems
        // shown on them.
        _drafts = KycDraft.Build(_own);
        _problems.Clear();
        _failure = null;
        // Time of this successful read; ShowStale later reports it as the age of the data still on
        // screen.
        _confirmedUtc = IxtelioDateTime.UtcNow();
        SetBusy(false);
        ClearNotice();
        Render();
        ShowPhase();

        // Runs after the main content is committed, which is what OpenReview relies on when it was
        // called before the first load.
        if (_reviewUserId is { } userId) await LoadReviewAsync(userId);
    }

    /// <summary>
    /// Reads one applicant's profile on its own cancellation source, so it never sets the page busy
    /// and a newer OpenReview drops this answer. Value and failure are both stored; Render then
    /// shows the review or its failure with a retry.
    /// </summary>
    private async Task LoadReviewAsync(Guid userId)
    {
        _reviewAttempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _reviewAttempt = attempt;

        var answer = await _api.KycProfileAsync(userId, attempt.Token);
        if (attempt.IsCancellationRequested || attempt != _reviewAttempt) return;

        _review = answer.Value;
        _reviewFailure = answer.Failure;
        Render();
        ShowPhase();
        FocusContent();
    }

    /// <summary>
    /// With content already loaded a failure only adds a stale warning and keeps the screen;
    /// otherwise it is stored and the failure state view replaces the content.
    /// </summary>
    private void Finished(ApiFailure? failure)
    {
        SetBusy(false);
        if (_profile != null && _own != null)
        {
            ShowStale(failure);
            return;
        }

        _failure = failure;
        ShowPhase();
    }

    /// <summary>
    /// True when this attempt was cancelled or a newer one has taken its place in _attempt.
    /// </summary>
    private bool Replaced(CancellationTokenSource attempt) =>
        attempt.IsCancellationRequested || attempt != _attempt;

    /// <summary>
    /// Disables save and submit while a load or draft save runs, and marks the refresh button busy.
    /// </summary>
    private void SetBusy(bool busy)
    {
        _busy = busy;
        RefreshButton.IsBusy = busy;
        if (_saveButton != null) _saveButton.IsEnabled = !busy;
        if (_submitButton != null) _submitButton.IsEnabled = !busy;
    }

    // --- интерфейс -----------------------------------------------------------

    private void ShowPhase()
    {
        // Loaded means both profile and own application are present; the state view and content
        // are shown exclusively.
        var loaded = _profile != null && _own != null;
        StateView.Visibility = loaded ? Visibility.Collapsed : Visibility.Visible;
        ContentScroll.Visibility = loaded ? Visibility.Visible : Visibility.Collapsed;

        if (loaded)
        {
            // A pending count of 3 gives the formatted pending text in the header; 0 leaves it
            // empty.
            Header.Count = _own!.PendingCount > 0 ? _strings.Format("local_kyc_queue_pending", _own.PendingCount) : string.Empty;
            return;
        }

        // A failure while busy still shows the loading view, since another attempt is already
        // running.
        if (_failure != null && !_busy)
        {
            var (title, body) = KycFailureText.Read(_failure, _strings);
            // An Unauthorized failure gets an empty action label, so no retry is offered for it.
            var action = _failure.Kind == ApiFailureKind.Unauthorized ? string.Empty : _strings.Get("state_retry");
            StateView.ShowFailure(_failure.Kind, IxtelioFailureWords.From(_strings, title, body, action));
            // Removing the handler first leaves exactly one subscription however often this branch
            // runs.
            StateView.RetryRequested -= OnRetry;
            StateView.RetryRequested += OnRetry;
            return;
        }

        StateView.Kind = IxtelioStateKind.Loading;
        StateView.Icon = string.Empty;
        StateView.Title = _strings.Get("local_kyc_loading_title");
        StateView.Body = _strings.Get("local_kyc_loading_body");
        StateView.RetryLabel = string.Empty;
    }

    /// <summary>
    /// Every host is emptied and rebuilt from the stored fields; no control survives a Render, so
    /// any reference to an older control is stale afterwards.
    /// </summary>
    private void Render()
    {
        ProfileHost.Children.Clear();
        SecurityHost.Children.Clear();
        OwnHost.Children.Clear();
        QueueHost.Children.Clear();
        ReviewHost.Children.Clear();
        _cards.Clear();
        // The Build methods set these again when they create new controls.
        _reviewBack = null;
        _queueReview = null;
        _queueSelect = null;

        // Nothing is built until both profile and own application exist; the state view covers the
        // page meanwhile.
        if (_profile == null || _own == null) return;

        BuildProfile();
        BuildSecurity();
        BuildOwn();
        BuildQueue();
        BuildReview();
    }

    private void BuildProfile()
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        var profile = _profile!;
        block.Children.Add(new IxtelioStatePill { Label = KycLabels.Word(_strings, KycLabels.ProfileStateKey(profile.KycState)), Tone = KycLabels.ProfileTone(profile.KycState) });
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_person"), NameOf(profile.Email));
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_profile_standing"), KycLabels.Word(_strings, KycLabels.StandingKey(profile.Standing)));
        // An empty tenant name is shown as the localized none word.
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_profile_service"), profile.TenantName.Length == 0 ? _strings.Get("local_people_none") : profile.TenantName);
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_profile_manager"), profile.ManagerEmail ?? _strings.Get("local_kyc_not_recorded"));
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_profile_account"), AccountWord(profile.AccountState));
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_profile_pending"), profile.PendingCount == 0 ? _strings.Get("local_kyc_no_pending") : _strings.Format("local_kyc_queue_pending", profile.PendingCount));
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_profile_updated"), Moment(profile.UpdatedAtUtc));
        ProfileHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_profile_title"), block));
    }

    /// <summary>
    /// An empty email falls back to the generic person word.
    /// </summary>
    private string NameOf(string email) => email.Length == 0 ? _strings.Get("local_kyc_person") : email;

    // --- очередь и разбор ----------------------------------------------------

    private void BuildQueue()
    {
        // Only reviewers get a queue panel.
        if (_profile?.CanReview != true) return;

        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_queue_subtitle")));

        // A queue failure replaces the list with its message and a retry that reads only the
        // queue.
        if (_queueFailure != null)
        {
            block.Children.Add(IxtelioComposition.Body(KycFailureText.Write(_queueFailure, _strings)));
            block.Children.Add(RetryQueueButton());
            QueueHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_queue_title"), block));
            return;
        }

        // No queue and no failure means the queue has not arrived yet.
        if (_queue == null)
        {
            block.Children.Add(IxtelioComposition.Hint(_strings.Get("local_kyc_queue_reading")));
        }
        else if (_queue.Items.Count == 0)
        {
            block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_queue_empty")));
            block.Children.Add(IxtelioComposition.Hint(_strings.Get("local_kyc_queue_empty_body")));
        }
        else
        {
            // The chooser must be built before the button: the button's initial enabled state
            // reads _queueSelect, which the chooser sets.
            block.Children.Add(QueueChooser());
            block.Children.Add(QueueReviewButton());
        }

        // HasMore only adds a hint; no further items are read from this page.
        if (_queue?.HasMore ?? false) block.Children.Add(IxtelioComposition.Hint(_strings.Get("local_kyc_queue_more")));
        QueueHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_queue_title"), block));
    }

    /// <summary>
    /// Each option shows name, state and pending count, and carries the applicant's id as a GUID
    /// string in D format, which the open button parses back.
    /// </summary>
    private IxtelioField QueueChooser()
    {
        var select = new IxtelioSelect
        {
            AutomationId = "KycQueuePerson",
            PlaceholderText = _strings.Get("local_kyc_queue_choose"),
            Options = _queue!.Items.Select(item => new IxtelioOption(
                _strings.Format(
                    "local_kyc_queue_option",
                    NameOf(item.Email),
                    KycLabels.Word(_strings, KycLabels.ProfileStateKey(item.State)),
                    item.PendingCount == 0 ? _strings.Get("local_kyc_no_pending") : _strings.Format("local_kyc_queue_pending", item.PendingCount)),
                item.SubjectUserId.ToString("D", CultureInfo.InvariantCulture))).ToList()
        };
        // Preselects the open review so a re-render keeps the choice; with no review open the
        // selection is null.
        select.SelectedValue = _reviewUserId?.ToString("D", CultureInfo.InvariantCulture);
        select.SelectionChanged += (_, _) =>
        {
            // During construction _queueReview is still null; afterwards the button is enabled
            // only for a non-empty choice.
            if (_queueReview != null) _queueReview.IsEnabled = select.SelectedValue is { Length: > 0 };
        };
        _queueSelect = select;
        return new IxtelioField
        {
            Label = _strings.Get("local_kyc_queue_label"),
            Hint = _strings.Get("local_kyc_queue_hint"),
            Content = select
        };
    }

    private Button QueueReviewButton()
    {
        var button = new Button { Content = _strings.Get("local_kyc_queue_review") };
        button.Style = Application.Current.Resources["IxtelioPrimaryButtonStyle"] as Style;
        AutomationProperties.SetAutomationId(button, "KycQueueOpen");
        button.IsEnabled = _queueSelect?.SelectedValue is { Length: > 0 };
        button.Click += (_, _) =>
        {
            // A value that does not parse as a GUID is ignored and no review opens.
            if (_queueSelect?.SelectedValue is { Length: > 0 } value && Guid.TryParse(value, out var userId)) OpenReview(userId);
        };
        _queueReview = button;
        return button;
    }

    private Button RetryQueueButton()
    {
        var button = new Button { Content = _strings.Get("state_retry") };
        button.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
        button.Click += async (_, _) => await RefreshQueueAsync();
        return button;
    }

    private async Task RefreshQueueAsync()
    {
        // Non-reviewers have no queue, so nothing is read.
        if (_profile?.CanReview != true) return;
        // Uses the write token, so it is cancelled by the next write and cancels any write still
        // running. A cancelled answer is dropped; any other is written straight into the queue
        // state.
        var token = WriteToken();
        var answer = await _api.KycQueueAsync(200, 0, token);
        if (token.IsCancellationRequested) return;
        _queue = answer.Value;
        _queueFailure = answer.Failure;
        Render();
        ShowPhase();
    }

    /// <summary>
    /// Built only for reviewers with a review open. The close button is always present so focus has
    /// a target even while reading or after a failure.
    /// </summary>
    private void BuildReview()
    {
        if (_profile?.CanReview != true || _reviewUserId is not { } userId) return;

        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceRoomy") };
        var back = new Button { Content = _strings.Get("local_kyc_review_close") };
        back.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
        AutomationProperties.SetAutomationId(back, "KycReviewClose");
        back.Click += (_, _) => CloseReview();
        _reviewBack = back;
        block.Children.Add(back);

        // A failure takes precedence over any older review; between OpenReview and the answer the
        // panel shows a reading hint.
        if (_reviewFailure != null)
        {
            block.Children.Add(IxtelioComposition.Body(KycFailureText.Write(_reviewFailure, _strings)));
            block.Children.Add(RetryReviewButton(userId));
        }
        else if (_review == null)
        {
            block.Children.Add(IxtelioComposition.Hint(_strings.Get("local_kyc_review_reading")));
        }
        else
        {
            block.Children.Add(ReviewSummary(_review));
            block.Children.Add(ReviewSections(_review));
            // The subject's id is passed so documents are downloaded for that applicant rather
            // than for the signed-in user.
            block.Children.Add(DocumentsPanel(_review, _review.SubjectUserId));
        }

        ReviewHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_review_title"), block));
    }

    private Button RetryReviewButton(Guid userId)
    {
        var button = new Button { Content = _strings.Get("state_retry") };
        button.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
        button.Click += async (_, _) => await LoadReviewAsync(userId);
        return button;
    }

    private UIElement ReviewSummary(KycProfileView view)
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceTight") };
        block.Children.Add(new IxtelioStatePill { Label = KycLabels.Word(_strings, KycLabels.ProfileStateKey(view.State)), Tone = KycLabels.ProfileTone(view.State) });
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_person"), NameOf(view.Email));
        if (!view.HasStarted) block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_review_notstarted")));
        return block;
    }

    /// <summary>
    /// Before the applicant has started nothing is listed; ReviewSummary already says so.
    /// </summary>
    private UIElement ReviewSections(KycProfileView view)
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceRoomy") };
        if (!view.HasStarted) return block;

        foreach (var section in view.Sections)
        {
            block.Children.Add(new TextBlock
            {
                Text = KycLabels.Sentence(_strings, section.TitleKey, "local_kyc_missing_title"),
                Style = Application.Current.Resources["IxtelioItemTitleStyle"] as Style,
                TextWrapping = TextWrapping.Wrap
            });

            foreach (var field in section.Fields)
            {
                // Карточка разбора только показывает поле: действия владельца убраны.
                var shown = field with { Actions = Array.Empty<string>() };
                // Baseline and Text are equal, so the card shows the value with no pending change.
                // Proposed text wins over live text, and an empty string is used when both are
                // absent. These cards are not added to _cards.
                var draft = new KycFieldDraft
                {
                    View = shown,
                    Baseline = shown.ProposedText ?? shown.LiveText ?? string.Empty,
                    Text = shown.ProposedText ?? shown.LiveText ?? string.Empty
                };
                block.Children.Add(new KycFieldCard(draft, _strings).Root);
                // Reviewer buttons come from the original field's Actions, not from the stripped
                // copy shown in the card.
                var actions = ReviewActions(view.SubjectUserId, field);
                if (actions != null) block.Children.Add(actions);
            }
        }

        return block;
    }

    /// <summary>
    /// Returns null when the field offers none of approve, reject or reopen, so no empty row is
    /// added.
    /// </summary>
    private UIElement? ReviewActions(Guid userId, KycFieldView field)
    {
        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        if (KycLabels.Offers(field.Actions, "Approve")) row.Children.Add(Action(userId, field, "Approve", "local_kyc_approve", async () => await ApproveAsync(userId, field)));
        if (KycLabels.Offers(field.Actions, "Reject")) row.Children.Add(Action(userId, field, "Reject", "local_kyc_reject", async () => await RejectAsync(userId, field)));
        if (KycLabels.Offers(field.Actions, "Reopen")) row.Children.Add(Action(userId, field, "Reopen", "local_kyc_reopen", async () => await ReopenAsync(userId, field)));
        return row.Children.Count == 0 ? null : row;
    }

    /// <summary>
    /// The automation id joins action, user id in N format (32 hex digits, no hyphens) and the path
    /// with slashes turned into underscores: Approve on path a/b gives KycApprove_&lt;id&gt;_a_b.
    /// </summary>
    private Button Action(Guid userId, KycFieldView field, string action, string labelKey, Func<Task> run)
    {
        var label = _strings.Get(labelKey);
        var button = new Button { Content = label };
        // Approve is styled as the primary action; reject and reopen use the secondary style.
        button.Style = Application.Current.Resources[action == "Approve" ? "IxtelioPrimaryButtonStyle" : "IxtelioSecondaryButtonStyle"] as Style;
        AutomationProperties.SetAutomationId(button, "Kyc" + action + "_" + userId.ToString("N") + "_" + field.Path.Replace('/', '_'));
        AutomationProperties.SetName(button, _strings.Format("local_kyc_action_named", label, KycLabels.Sentence(_strings, field.LabelKey, "local_kyc_missing_label")));
        button.Click += async (_, _) => await run();
        return button;
    }

    /// <summary>
    /// Replaces the review with a write's answer and clears its failure before rebuilding.
    /// </summary>
    private void ApplyReview(KycProfileView view)
    {
        _review = view;
        _reviewFailure = null;
        Render();
        ShowPhase();
    }

    /// <summary>
    /// With _reviewUserId cleared, FocusContent skips the review and moves focus to the first own
    /// field.
    /// </summary>
    private void CloseReview()
    {
        _reviewUserId = null;
        _review = null;
        _reviewFailure = null;
        Render();
        FocusContent();
    }

    /// <summary>
    /// Approval needs no reason; the dialog defaults to Close, so Enter cancels rather than
    /// approves.
    /// </summary>
    private async Task ApproveAsync(Guid userId, KycFieldView field)
    {
        var name = KycLabels.Sentence(_strings, field.LabelKey, "local_kyc_missing_label");
        var dialog = new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Get("local_kyc_approve_title"),
            Body = _strings.Format("local_kyc_approve_body", name),
            PrimaryLabel = _strings.Get("local_kyc_approve"),
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            BusyLabel = _strings.Get("local_kyc_working"),
            PrimaryAction = async () =>
            {
                // Approve sends true with no reason; RejectAsync sends false with the typed
                // reason.
                var write = await _api.DecideKycFieldAsync(userId, field.Section, field.Field, true, null, WriteToken());
                // The refusal text goes back to the dialog instead of the notice bar, and the
                // review stays as it was.
                if (!write.Succeeded) return IxtelioDialogResult.Refused(KycFailureText.Write(write.Failure, _strings));
                // Applied inside the dialog action, so the review reflects the answer as soon as
                // the write succeeds.
                ApplyReview(write.Value);
                return IxtelioDialogResult.Ok;
            }
        };
        if (await dialog.ShowAsync() != IxtelioDialogOutcome.Succeeded) return;
        ShowNotice(_strings.Get("local_kyc_decided"), IxtelioTone.Ok);
        // A decision can change the applicant's pending count, so the queue is read again.
        await RefreshQueueAsync();
        FocusContent();
    }

    /// <summary>
    /// Same flow as approval, but the reviewer must give a reason and the dialog is marked
    /// destructive.
    /// </summary>
    private async Task RejectAsync(Guid userId, KycFieldView field)
    {
        var name = KycLabels.Sentence(_strings, field.LabelKey, "local_kyc_missing_label");
        var done = await AskReasonAsync(
            _strings.Get("local_kyc_reject_title"),
            _strings.Format("local_kyc_reject_body", name),
            _strings.Get("local_kyc_reject"),
            destructive: true,
            async reason =>
            {
                var write = await _api.DecideKycFieldAsync(userId, field.Section, field.Field, false, reason, WriteToken());
                if (!write.Succeeded) return IxtelioDialogResult.Refused(KycFailureText.Write(write.Failure, _strings));
                ApplyReview(write.Value);
                return IxtelioDialogResult.Ok;
            });
        if (done)
        {
            ShowNotice(_strings.Get("local_kyc_decided"), IxtelioTone.Ok);
            await RefreshQueueAsync();
            FocusContent();
        }
    }

    /// <summary>
    /// Reopens a decided field with a reason; the dialog is not marked destructive.
    /// </summary>
    private async Task ReopenAsync(Guid userId, KycFieldView field)
    {
        var name = KycLabels.Sentence(_strings, field.LabelKey, "local_kyc_missing_label");
        var done = await AskReasonAsync(
            _strings.Get("local_kyc_reopen_title"),
            _strings.Format("local_kyc_reopen_body", name),
            _strings.Get("local_kyc_reopen"),
            destructive: false,
            async reason =>
            {
                var write = await _api.ReopenKycFieldAsync(userId, field.Section, field.Field, reason, WriteToken());
                if (!write.Succeeded) return IxtelioDialogResult.Refused(KycFailureText.Write(write.Failure, _strings));
                ApplyReview(write.Value);
                return IxtelioDialogResult.Ok;
            });
        if (done)
        {
            ShowNotice(_strings.Get("local_kyc_decided"), IxtelioTone.Ok);
            await RefreshQueueAsync();
            FocusContent();
        }
    }

    // --- защита --------------------------------------------------------------

    private void BuildSecurity()
    {
        // The two-factor state is shown read-only; only the email code has a toggle, and only when
        // CanChange allows it.
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_security_subtitle")));

        // A failed security read shows only its message; the panel has no retry of its own, and
        // Refresh reads it again.
        if (_securityFailure != null)
        {
            block.Children.Add(IxtelioComposition.Body(KycFailureText.Write(_securityFailure, _strings)));
            SecurityHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_security_title"), block));
            return;
        }

        // Neither a value nor a failure is shown as unavailable.
        if (_security == null)
        {
            block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_security_unavailable")));
            SecurityHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_security_title"), block));
            return;
        }

        // Двухфакторный вход отсюда не меняется: меняется только в
        // веб-приложении, поэтому здесь только показ.
        block.Children.Add(Preference(_strings.Get("local_kyc_security_twofactor"), _security.TwoFactorEnabled, _strings.Get("local_kyc_security_webnote")));

        block.Children.Add(OtpPreference(_security));
        SecurityHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_security_title"), block));
    }

    /// <summary>
    /// Read-only on/off display with a note; an enabled value gets the Ok tone, a disabled one the
    /// Quiet tone.
    /// </summary>
    private UIElement Preference(string label, bool enabled, string note)
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceTight") };
        block.Children.Add(new TextBlock
        {
            Text = label,
            Style = Application.Current.Resources["IxtelioItemTitleStyle"] as Style,
            TextWrapping = TextWrapping.Wrap
        });
        block.Children.Add(new IxtelioStatePill
        {
            Label = _strings.Get(enabled ? "local_kyc_on" : "local_kyc_off"),
            Tone = enabled ? IxtelioTone.Ok : IxtelioTone.Quiet
        });
        block.Children.Add(IxtelioComposition.Hint(note));
        return block;
    }

    private UIElement OtpPreference(SecurityPreferenceView security)
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceTight") };
        block.Children.Add(new TextBlock
        {
            Text = _strings.Get("local_kyc_security_otp"),
            Style = Application.Current.Resources["IxtelioItemTitleStyle"] as Style,
            TextWrapping = TextWrapping.Wrap
        });
        block.Children.Add(new IxtelioStatePill
        {
            Label = _strings.Get(security.OtpEnabled ? "local_kyc_on" : "local_kyc_off"),
            Tone = security.OtpEnabled ? IxtelioTone.Ok : IxtelioTone.Quiet
        });
        block.Children.Add(IxtelioComposition.Hint(_strings.Get("local_kyc_security_otp_hint")));

        // Without CanChange a read-only note takes the place of the toggle.
        if (!security.CanChange)
        {
            block.Children.Add(IxtelioComposition.Hint(_strings.Get("local_kyc_security_readonly")));
            return block;
        }

        var toggle = new Button { Content = _strings.Get(security.OtpEnabled ? "local_kyc_security_disable" : "local_kyc_security_enable") };
        toggle.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
        AutomationProperties.SetAutomationId(toggle, "KycEmailOtp");
        // Asks for the opposite of the value at render time; after a change Render rebuilds the
        // toggle from the new value.
        toggle.Click += async (_, _) => await ChangeOtpAsync(!security.OtpEnabled);
        block.Children.Add(toggle);
        return block;
    }

    /// <summary>
    /// The password is collected in the dialog and sent with the request. Only a successful write
    /// replaces _security, and the form is cleared whatever the outcome.
    /// </summary>
    private async Task ChangeOtpAsync(bool enable)
    {
        var form = new PasswordForm(_strings, "local_kyc_security_password", "local_kyc_security_password_hint", "local_kyc_security_password_required");
        SecurityPreferenceView? updated = null;
        var dialog = new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Get("local_kyc_security_otp_title"),
            Body = _strings.Get("local_kyc_security_otp_body"),
            PrimaryLabel = _strings.Get(enable ? "local_kyc_security_enable" : "local_kyc_security_disable"),
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            BusyLabel = _strings.Get("local_kyc_working"),
            Content = form,
            PrimaryAction = async () =>
            {
                // A non-null result from Validate is an input error, so nothing is sent and
                // NotReady is returned.
                if (form.Validate() != null) return IxtelioDialogResult.NotReady;
                var write = await _api.UpdateEmailOtpAsync(enable, form.Password, WriteToken());
                if (!write.Succeeded) return IxtelioDialogResult.Refused(KycFailureText.Write(write.Failure, _strings));
                updated = write.Value;
                return IxtelioDialogResult.Ok;
            }
        };
        var outcome = await dialog.ShowAsync();
        form.Clear();
        // Only a Succeeded outcome with the write's answer in updated changes the state shown; any
        // other outcome leaves it unchanged.
        if (outcome != IxtelioDialogOutcome.Succeeded || updated == null) return;
        _security = updated;
        _securityFailure = null;
        Render();
        ShowPhase();
        ShowNotice(_strings.Get("local_kyc_security_saved"), IxtelioTone.Ok);
    }

    // --- собственная заявка --------------------------------------------------

    private void BuildOwn()
    {
        // Each field gets a card bound to its draft, and a withdraw button follows when the draft
        // offers it. The action row and the documents panel come last.
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceRoomy") };
        block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_form_intro")));

        foreach (var section in _own!.Sections)
        {
            block.Children.Add(new TextBlock
            {
                Text = KycLabels.Sentence(_strings, section.TitleKey, "local_kyc_missing_title"),
                Style = Application.Current.Resources["IxtelioItemTitleStyle"] as Style,
                TextWrapping = TextWrapping.Wrap
            });

            foreach (var field in section.Fields)
            {
                // Every shown field needs a draft with the same path under ordinal comparison;
                // First throws when there is none.
                var draft = _drafts.First(item => string.Equals(item.View.Path, field.Path, StringComparison.Ordinal));
                var card = new KycFieldCard(draft, _strings);
                _cards.Add(card);
                block.Children.Add(card.Root);
                // Problems found before a re-render are shown again on the new card.
                if (_problems.TryGetValue(draft.View.Path, out var problem)) card.ShowError(ProblemSentence(problem));
                var path = draft.View.Path;
                card.Changed += (_, _) =>
                {
                    // The first edit after a problem removes it and clears the error; later edits
                    // find nothing to remove.
                    if (_problems.Remove(path)) card.ShowError(string.Empty);
                };

                if (draft.Offers("Withdraw")) block.Children.Add(WithdrawButton(draft));
            }
        }

        block.Children.Add(ActionRow());
        OwnHost.Children.Add(IxtelioComposition.Panel(_strings.Get("local_kyc_form_title"), block));
        // A null subject means the documents of the signed-in user.
        OwnHost.Children.Add(DocumentsPanel(_own, null));
    }

    /// <summary>
    /// A problem with no argument is looked up as a plain string; otherwise its key is formatted
    /// with the argument.
    /// </summary>
    private string ProblemSentence(KycDraftProblem problem) =>
        problem.Argument == null ? _strings.Get(problem.Key) : _strings.Format(problem.Key, problem.Argument);

    private IxtelioPanel DocumentsPanel(KycProfileView profile, Guid? subjectUserId)
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        // With no documents a single line says so; otherwise one block per document.
        if (profile.Documents.Count == 0) block.Children.Add(IxtelioComposition.Body(_strings.Get("local_kyc_document_none")));
        foreach (var document in profile.Documents) block.Children.Add(DocumentBlock(document, subjectUserId));
        return IxtelioComposition.Panel(_strings.Get("local_kyc_documents_title"), block);
    }

    private IxtelioPanel DocumentBlock(KycDocumentView document, Guid? subjectUserId)
    {
        var block = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceTight") };
        var name = KycLabels.Sentence(_strings, document.DocumentTypeLabelKey, "local_kyc_missing_document_type");
        // An empty file name falls back to the localized document type name.
        var label = document.FileName.Length == 0 ? name : document.FileName;
        var pill = new IxtelioStatePill { Label = KycLabels.Word(_strings, KycLabels.DocumentStateKey(document.Status)), Tone = KycLabels.DocumentTone(document.Status) };
        block.Children.Add(pill);
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_document_file"), label);
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_document_size"), KycLabels.Size(document.SizeBytes, _strings));
        IxtelioComposition.Fact(block, _strings.Get("local_kyc_document_scanned"), Moment(document.ScannedAtUtc));
        // A decision reason is shown only when it is non-empty.
        if (document.DecisionReason is { Length: > 0 } reason) IxtelioComposition.Fact(block, _strings.Get("local_kyc_field_reason"), reason);
        var button = new Button { Content = _strings.Get("local_kyc_document_open") };
        button.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
        // The DocumentId in N format keeps each open button's automation id distinct.
        AutomationProperties.SetAutomationId(button, "KycDocumentOpen_" + document.DocumentId.ToString("N"));
        AutomationProperties.SetName(button, _strings.Format("local_kyc_document_open_named", label));
        button.Click += async (_, _) => await OpenDocumentAsync(subjectUserId, document);
        block.Children.Add(button);
        return IxtelioComposition.Panel(name, block);
    }

    /// <summary>
    /// Байты документа сохраняются во временный файл
    /// (<see cref="KycDocumentFile"/>) и открываются внешней программой
    /// просмотра.
    /// </summary>
    private async Task OpenDocumentAsync(Guid? subjectUserId, KycDocumentView document)
    {
        // Ignores clicks while another document is being opened.
        if (_opening) return;

        // A non-null refusal is a string key shown in the notice, and nothing is downloaded.
        var refusal = KycDocumentFile.Refusal(document);
        if (refusal != null)
        {
            ShowNotice(_strings.Format(refusal, 10L), IxtelioTone.Bad);
            return;
        }

        _opening = true;
        ShowNotice(_strings.Get("local_kyc_document_opening"), IxtelioTone.Info);
        // Cancels an earlier download still running before starting this one.
        _documentAttempt?.Cancel();
        var attempt = new CancellationTokenSource();
        _documentAttempt = attempt;

        var downloaded = await _api.OpenKycDocumentAsync(subjectUserId, document.DocumentId, attempt.Token);
        // Cancelled by unloading or a newer attempt: the flag is reset and nothing is shown.
        if (attempt.IsCancellationRequested)
        {
            _opening = false;
            return;
        }

        // A failed download is reported through Refused, which stays silent for a cancelled
        // failure.
        if (!downloaded.Succeeded)
        {
            _opening = false;
            Refused(downloaded.Failure);
            return;
        }

        try
        {
            // Saving is not cancellable, so a download that has finished is always written out.
            var path = await KycDocumentFile.SaveAsync(downloaded.Value, document, CancellationToken.None);
            var file = await Windows.Storage.StorageFile.GetFileFromPathAsync(path);
            var launched = await Windows.System.Launcher.LaunchFileAsync(file);
            // A false result means no program opened the file, which gets the same refusal notice
            // as the caught errors.
            if (launched)
            {
                ClearNotice();
                return;
            }

            ShowNotice(_strings.Get("local_kyc_document_refused"), IxtelioTone.Bad);
        }
        catch (Exception error) when (error is System.IO.IOException or UnauthorizedAccessException or InvalidOperationException or System.Runtime.InteropServices.COMException)
        {
            ShowNotice(_strings.Get("local_kyc_document_refused"), IxtelioTone.Bad);
        }
        finally
        {
            // Reset on every exit from the try, including exceptions and a failed launch.
            _opening = false;
        }
    }

    /// <summary>
    /// Each withdraw button names its field for assistive technology and gets an automation id from
    /// the field path.
    /// </summary>
    private Button WithdrawButton(KycFieldDraft draft)
    {
        var name = KycLabels.Sentence(_strings, draft.View.LabelKey, "local_kyc_missing_label");
        var button = new Button { Content = _strings.Get("local_kyc_withdraw") };
        button.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
        AutomationProperties.SetAutomationId(button, "KycWithdraw" + draft.View.Path.Replace('/', '_'));
        AutomationProperties.SetName(button, _strings.Format("local_kyc_withdraw_named", name));
        button.Click += async (_, _) => await WithdrawAsync(draft);
        return button;
    }

    /// <summary>
    /// Unlike save, submit and decisions, a withdrawal does not read the queue again.
    /// </summary>
    private async Task WithdrawAsync(KycFieldDraft field)
    {
        var name = KycLabels.Sentence(_strings, field.View.LabelKey, "local_kyc_missing_label");
        var done = await AskReasonAsync(
            _strings.Get("local_kyc_withdraw_title"),
            _strings.Format("local_kyc_withdraw_body", name),
            _strings.Get("local_kyc_withdraw_confirm"),
            destructive: true,
            async reason =>
            {
                var write = await _api.WithdrawKycAsync(field.View.Section, field.View.Field, reason, WriteToken());
                if (!write.Succeeded) return IxtelioDialogResult.Refused(KycFailureText.Write(write.Failure, _strings));
                ApplyOwn(write.Value);
                return IxtelioDialogResult.Ok;
            });
        if (done)
        {
            ShowNotice(_strings.Get("local_kyc_withdrawn"), IxtelioTone.Ok);
            FocusContent();
        }
    }

    /// <summary>
    /// Shared by reject, reopen and withdraw: the reason is validated before the action runs. The
    /// result is true only for a Succeeded outcome, so cancel or close gives false.
    /// </summary>
    private async Task<bool> AskReasonAsync(string title, string body, string primary, bool destructive, Func<string, Task<IxtelioDialogResult>> action)
    {
        var form = new ReasonForm(_strings, "local_kyc_reason_label", "local_kyc_reason_hint", "local_kyc_reason_required");
        var dialog = new IxtelioDialog(XamlRoot)
        {
            Title = title,
            Body = body,
            PrimaryLabel = primary,
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            Destructive = destructive,
            BusyLabel = _strings.Get("local_kyc_working"),
            Content = form,
            PrimaryAction = async () =>
            {
                if (form.Validate() != null) return IxtelioDialogResult.NotReady;
                return await action(form.Reason);
            }
        };
        return await dialog.ShowAsync() == IxtelioDialogOutcome.Succeeded;
    }

    /// <summary>Собственная заявка после записи берется из ответа бэкенда.</summary>
    private void ApplyOwn(KycProfileView view)
    {
        // The drafts are rebuilt from the answer, so text typed into the cards is replaced by what
        // the backend returned.
        _own = view;
        _drafts = KycDraft.Build(view);
        _problems.Clear();
        // The profile copy takes over state, pending count and update time, so the profile panel
        // and header match without a reload.
        if (_profile != null) _profile = _profile with
        {
            KycState = view.State,
            PendingCount = view.PendingCount,
            UpdatedAtUtc = view.UpdatedAtUtc
        };
        Render();
        ShowPhase();
    }

    /// <summary>
    /// Matching by reference only works for drafts from the current _drafts; after ApplyOwn older
    /// draft instances match no card.
    /// </summary>
    private KycFieldCard? CardOf(KycFieldDraft draft) => _cards.FirstOrDefault(card => ReferenceEquals(card.Draft, draft));

    private UIElement ActionRow()
    {
        // Reset first, so SetBusy never reaches buttons from an earlier render when this row has
        // none.
        _saveButton = null;
        _submitButton = null;
        var canSave = _drafts.Any(field => field.Offers("SaveDraft"));
        var canSubmit = _drafts.Any(field => field.Offers("Submit"));

        // When no draft offers save or submit the form is locked and only a hint is shown.
        if (!canSave && !canSubmit)
        {
            return IxtelioComposition.Hint(_strings.Get("local_kyc_locked"));
        }

        var row = new StackPanel { Orientation = Orientation.Horizontal, Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };

        if (canSave)
        {
            var save = new Button { Content = _strings.Get("local_kyc_save") };
            save.Style = Application.Current.Resources["IxtelioSecondaryButtonStyle"] as Style;
            AutomationProperties.SetAutomationId(save, "KycSaveDraft");
            save.Click += async (_, _) => await SaveAsync(submit: false);
            row.Children.Add(save);
            _saveButton = save;
        }

        if (canSubmit)
        {
            var submit = new Button { Content = _strings.Get("local_kyc_submit") };
            submit.Style = Application.Current.Resources["IxtelioPrimaryButtonStyle"] as Style;
            AutomationProperties.SetAutomationId(submit, "KycSubmit");
            submit.Click += async (_, _) => await SaveAsync(submit: true);
            row.Children.Add(submit);
            _submitButton = submit;
        }

        return row;
    }

    private async Task SaveAsync(bool submit)
    {
        // Ignored while a load or draft save is running.
        if (_busy) return;

        // All earlier errors are cleared before validating again.
        foreach (var card in _cards) card.ShowError(string.Empty);
        _problems.Clear();
        var problems = KycDraft.Problems(_drafts, submit);
        if (problems.Count > 0)
        {
            foreach (var problem in problems)
            {
                // Keyed by path; a later problem for the same path replaces an earlier one.
                _problems[problem.Field.View.Path] = problem;
                CardOf(problem.Field)?.ShowError(ProblemSentence(problem));
            }

            ShowNotice(_strings.Format("local_kyc_problems", problems.Count), IxtelioTone.Bad);
            // Focus moves to the first problem's card, when that card exists.
            CardOf(problems[0].Field)?.FocusInput();
            return;
        }

        // Validation passed; with no changes nothing is sent and an info notice is shown.
        var changes = KycDraft.Changes(_drafts, submit);
        if (changes.Count == 0)
        {
            ShowNotice(_strings.Get("local_kyc_no_changes"), IxtelioTone.Info);
            return;
        }

        // Submitting goes through a confirmation dialog that does the write itself.
        if (submit)
        {
            await ConfirmSubmitAsync(changes);
            return;
        }

        // Busy disables refresh, save and submit for the duration of the write.
        SetBusy(true);
        var write = await _api.SaveKycDraftAsync(changes, WriteToken());
        SetBusy(false);
        if (!write.Succeeded)
        {
            // A refused save keeps the drafts and their text; only the notice changes.
            Refused(write.Failure);
            return;
        }

        ApplyOwn(write.Value);
        ShowNotice(_strings.Get("local_kyc_saved"), IxtelioTone.Ok);
        await RefreshQueueAsync();
        FocusContent();
    }

    /// <summary>
    /// The changes were computed before the dialog opened and are sent unchanged. A successful
    /// answer replaces the own application before the dialog closes.
    /// </summary>
    private async Task ConfirmSubmitAsync(IReadOnlyList<KycFieldChange> changes)
    {
        var dialog = new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Get("local_kyc_submit_title"),
            Body = _strings.Get("local_kyc_submit_body"),
            PrimaryLabel = _strings.Get("local_kyc_submit_confirm"),
            CloseLabel = _strings.Get("common_cancel"),
            DefaultButton = ContentDialogButton.Close,
            BusyLabel = _strings.Get("local_kyc_working"),
            PrimaryAction = async () =>
            {
                var write = await _api.SubmitKycAsync(changes, WriteToken());
                if (!write.Succeeded) return IxtelioDialogResult.Refused(KycFailureText.Write(write.Failure, _strings));
                ApplyOwn(write.Value);
                return IxtelioDialogResult.Ok;
            }
        };
        var outcome = await dialog.ShowAsync();
        if (outcome != IxtelioDialogOutcome.Succeeded) return;
        ShowNotice(_strings.Get("local_kyc_submitted"), IxtelioTone.Ok);
        await RefreshQueueAsync();
        FocusContent();
    }

    private void ShowStale(ApiFailure? failure)
    {
        // ShowPhase keeps showing content because profile and own application exist; the failure
        // is only stored.
        _failure = failure;
        // Without a recorded read time the age reads as not recorded.
        var age = _confirmedUtc == null
            ? _strings.Get("local_kyc_not_recorded")
            : MomentText.Format(_confirmedUtc, _strings.Get("local_kyc_not_recorded"));
        ShowNotice(_strings.Format("local_kyc_stale", age), IxtelioTone.Warn);
    }

    private void ShowNotice(string message, IxtelioTone tone)
    {
        NoticeBar.Tone = tone;
        NoticeBar.Title = string.Empty;
        NoticeBar.Message = message;
        NoticeBar.IsOpen = true;
    }

    private void ClearNotice() => NoticeBar.IsOpen = false;

    /// <summary>
    /// Отказ записи не очищает черновик: введенный текст остается в карточках,
    /// а бэкенд ничего не сохранил.
    /// </summary>
    private void Refused(ApiFailure? failure)
    {
        // A missing or Cancelled failure shows nothing, since cancelling comes from a newer
        // request or from leaving the page.
        if (failure == null || failure.Kind == ApiFailureKind.Cancelled) return;
        ShowNotice(KycFailureText.Write(failure, _strings), IxtelioTone.Bad);
    }

    /// <summary>
    /// Each call cancels the token handed out before, so only the newest write or queue refresh
    /// keeps a live token.
    /// </summary>
    private CancellationToken WriteToken()
    {
        _write?.Cancel();
        _write = new CancellationTokenSource();
        return _write.Token;
    }

    /// <summary>
    /// The nullable overload converts to a UTC DateTime; both pass the not-recorded text as the
    /// fallback.
    /// </summary>
    private string Moment(DateTimeOffset? moment) => MomentText.Format(moment?.UtcDateTime, _strings.Get("local_kyc_not_recorded"));
    private string Moment(DateTime moment) => MomentText.Format(moment, _strings.Get("local_kyc_not_recorded"));

    private string AccountWord(string state) => KycLabels.Word(_strings, KycLabels.AccountStateKey(state));
}

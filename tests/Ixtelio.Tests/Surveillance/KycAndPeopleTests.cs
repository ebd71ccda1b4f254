using Ixtelio.Shared.Contracts.Surveillance;
using Ixtelio.Surveillance.Desktop;
using Ixtelio.Tests.Strings;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

public sealed class KycAndPeopleTests(StandInHost host) : IClassFixture<StandInHost>
{
    /// <summary>
    /// Subject id for the queue, decision and profile calls; the tree test shows it belongs to
    /// Meera's row.
    /// </summary>
    private static readonly Guid MeeraId = Guid.Parse("10000000-0000-0000-0000-000000000003");

    /// <summary>
    /// Single throws unless exactly one field across all sections has the path, such as
    /// identity/phone.
    /// </summary>
    private static string State(KycProfileView? profile, string path)
        => profile!.Sections.SelectMany(section => section.Fields).Single(field => field.Path == path).State;

    [Fact]
    public async Task A_member_drafts_submits_and_withdraws_a_field()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var draft = await api.SaveKycDraftAsync([new KycFieldChange("identity", "phone", "0117 496 0000", null)], CancellationToken.None);
        // Submitting an empty change list still moves the saved draft to PendingReview.
        var submitted = await api.SubmitKycAsync([], CancellationToken.None);
        var withdrawn = await api.WithdrawKycAsync("identity", "phone", "Wrong number", CancellationToken.None);

        Assert.Equal("Draft", State(draft.Value, "identity/phone"));
        Assert.Equal("PendingReview", State(submitted.Value, "identity/phone"));
        Assert.Equal("Draft", State(withdrawn.Value, "identity/phone"));
        // A fresh read confirms that the host kept the withdrawn field as Draft.
        Assert.Equal("Draft", State((await api.OwnKycAsync(CancellationToken.None)).Value, "identity/phone"));
    }

    [Fact]
    public async Task Clearing_a_saved_required_answer_is_a_problem_on_submit()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        var drafts = KycDraft.Build((await api.OwnKycAsync(CancellationToken.None)).Value!);
        // Picks a required, non-document field with a saved answer that still offers Submit, so
        // clearing it is a real change from its baseline.
        var saved = drafts.First(field => field.View.IsRequired && !field.IsDocument && field.Baseline.Length > 0 && field.Offers("Submit"));

        // A single space counts as cleared, so the required check treats whitespace as empty.
        saved.Text = " ";

        Assert.Contains(KycDraft.Problems(drafts, submit: true), problem => problem.Field == saved && problem.Key == "local_kyc_required_error");
    }

    [Theory]
    [InlineData("en")]
    [InlineData("hi")]
    public async Task Every_label_and_field_state_a_profile_sends_reads_in_both_languages(string language)
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        var profile = (await api.OwnKycAsync(CancellationToken.None)).Value!;

        var fields = profile.Sections.SelectMany(section => section.Fields).ToList();
        // Collects section titles, each field's label, hint and option labels, a key for each
        // field state, and the document type labels. When FieldStateKey gives null, the raw state
        // is used, and it then fails the lookup.
        var keys = profile.Sections.Select(section => section.TitleKey)
            .Concat(fields.SelectMany(field => field.Options.Select(option => option.LabelKey).Append(field.LabelKey).Append(field.HintKey)))
            .Concat(fields.Select(field => KycLabels.FieldStateKey(field.State) ?? field.State))
            .Concat(profile.Documents.Select(document => document.DocumentTypeLabelKey));
        var texts = StringKeysTests.Texts(language);

        Assert.Empty(keys.Where(key => string.IsNullOrWhiteSpace(texts.GetValueOrDefault(key))));
    }

    [Fact]
    public async Task A_reviewer_approves_rejects_and_reopens()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);
        // Meera's fields are already in the review queue before any decision is made.
        Assert.Contains((await api.KycQueueAsync(50, 0, CancellationToken.None)).Value!.Items, item => item.SubjectUserId == MeeraId);

        // Approval passes an empty note, while rejection and reopening each pass one.
        var approved = await api.DecideKycFieldAsync(MeeraId, "identity", "fullName", true, "", CancellationToken.None);
        var rejected = await api.DecideKycFieldAsync(MeeraId, "address", "line1", false, "Not legible", CancellationToken.None);
        var reopened = await api.ReopenKycFieldAsync(MeeraId, "identity", "fullName", "Name changed", CancellationToken.None);

        Assert.Equal("Approved", State(approved.Value, "identity/fullName"));
        Assert.Equal("Rejected", State(rejected.Value, "address/line1"));
        Assert.Equal("Reopened", State(reopened.Value, "identity/fullName"));
        Assert.Equal("Reopened", State((await api.KycProfileAsync(MeeraId, CancellationToken.None)).Value, "identity/fullName"));
    }

    [Fact]
    public async Task The_people_tree_becomes_indented_rows_a_reviewer_can_open()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var tree = (await api.TreeAsync(CancellationToken.None)).Value!;
        var canReview = (await api.OwnProfileAsync(CancellationToken.None)).Value!.CanReview;
        var rows = tree.Nodes.Select(node => PeopleTreeRow.From(node, canReview, new KeyStrings())).ToList();

        Assert.Equal([StandInHost.Asha, StandInHost.Ravi, StandInHost.Meera], rows.Select(row => row.Title));
        // Indent grows by 16 per level: Asha at 0, Ravi at 16, Meera at 32.
        Assert.Equal([0d, 16d, 32d], rows.Select(row => row.Indent.Left));
        // Meera's row carries the action id kyc: followed by her id in D format.
        Assert.Equal("kyc:" + MeeraId.ToString("D"), rows[2].ActionId);
    }
}

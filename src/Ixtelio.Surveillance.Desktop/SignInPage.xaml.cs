/*
 * The first screen: the kit's sign-in surface under the tenant's brand. The password step goes
 * through the surface; when the host asks for a second factor, a dialog takes the delivered code
 * and finishes the exchange, keeping itself open over a refused code. A token begins the session
 * and hands over to the shell.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Desktop.Kit.Controls;

namespace Ixtelio.Surveillance.Desktop;

public sealed partial class SignInPage : Page
{
    private readonly SurveillanceApi _api;
    private readonly SessionStore _session;
    private readonly IIxtelioStrings _strings;
    /// <summary>
    /// The notice shown above the form, such as app_sessionended; null shows none.
    /// </summary>
    private readonly string? _noticeKey;
    private readonly Action _onSignedIn;
    private CancellationTokenSource? _brand;

    public SignInPage(
        SurveillanceApi api,
        SessionStore session,
        IIxtelioStrings strings,
        string? noticeKey,
        Action onSignedIn)
    {
        InitializeComponent();
        _api = api;
        _session = session;
        _strings = strings;
        _noticeKey = noticeKey;
        _onSignedIn = onSignedIn;
        // The surface checks both fields before it calls the attempt, so an empty field never
        // reaches the host.
        Surface.Attempt = AttemptAsync;
        Surface.SignedIn = (token, email) =>
        {
            _session.Begin(token, email);
            _onSignedIn();
        };
        Loaded += OnLoaded;
        // Cancelling on unload stops a late branding reply from touching a page that has left.
        Unloaded += (_, _) => _brand?.Cancel();
        ApplyLanguage();
    }

    public void ApplyLanguage()
    {
        Surface.SetTexts(IxtelioSignInTexts.From(_strings, "local_shell_product"));
        Surface.SetNotice(_noticeKey is null ? string.Empty : _strings.Get(_noticeKey));
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        _brand?.Cancel();
        _brand = new CancellationTokenSource();
        // A failed read leaves the default branding; signing in does not depend on it.
        var tenant = (await _api.PublicTenantAsync(_brand.Token)).Value;
        if (tenant is null)
        {
            return;
        }
        var brand = TenantBrand.Resolve(
            tenant.Brand.DisplayName ?? tenant.DisplayName,
            tenant.Brand.LogoUrl,
            tenant.Brand.Colours);
        Surface.SetBrand(brand, brand.LogoUri(_api.Origin));
    }

    private async Task<IxtelioSignInOutcome> AttemptAsync(
        string email, string password, CancellationToken cancellationToken)
    {
        var outcome = await _api.SignInAsync(email, password, cancellationToken);
        if (outcome.Challenge is not null)
        {
            outcome = await SecondFactorAsync(email, password, cancellationToken);
        }
        if (outcome.Token is { } token)
        {
            return new IxtelioSignInOutcome(token, null, null);
        }
        // The failure keeps its kind, which the surface reads for focus and for a cancel; its
        // message becomes the module's own wording of the refusal.
        var failure = outcome.Failure!;
        return new IxtelioSignInOutcome(
            null, failure with { Message = SignInRefusalText.For(failure, _strings) }, null);
    }

    /// <summary>
    /// Asks for the delivered code and finishes the sign-in with it. A refused code keeps the
    /// dialog open with the refusal beside it; closing the dialog gives up as a cancel.
    /// </summary>
    private async Task<SignInOutcome> SecondFactorAsync(
        string email, string password, CancellationToken cancellationToken)
    {
        var form = new PasswordForm(
            _strings, "local_signin_code_label", "local_signin_code_hint", "local_signin_code_required");
        SignInOutcome? finished = null;
        await new IxtelioDialog(XamlRoot)
        {
            Title = _strings.Get("local_signin_code_title"),
            Body = _strings.Get("local_signin_code_body"),
            PrimaryLabel = _strings.Get("local_signin_code_submit"),
            CloseLabel = _strings.Get("common_cancel"),
            BusyLabel = _strings.Get("signin_working"),
            Content = form,
            PrimaryAction = async () =>
            {
                // An empty code is refused here and never sent.
                if (form.Validate() is not null)
                    return IxtelioDialogResult.NotReady;
                var result = await _api.SignInWithCodeAsync(
                    email, password, form.Password, cancellationToken);
                if (result.Token is not null)
                {
                    finished = result;
                    return IxtelioDialogResult.Ok;
                }
                form.Clear();
                return IxtelioDialogResult.Refused(SignInRefusalText.For(result.Failure!, _strings));
            },
        }.ShowAsync();
        return finished ?? new SignInOutcome(null, new ApiFailure(ApiFailureKind.Cancelled, null), null);
    }
}

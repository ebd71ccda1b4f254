/*
 * Runs a sign-in screen: it checks the email and password locally, calls the Attempt delegate with
 * a cancellation token, and either hands the returned token and trimmed email to SignedIn or shows
 * a failure sentence in the error bar. SetTexts supplies every visible string, and Submit does
 * nothing until it has been called. SetBrand recolours the rail and submit button from a tenant
 * palette, and ApplyBrand falls back to the rail brushes captured in the constructor. The layout
 * switches between a wide form with the brand rail and a compact form with an inline brand when
 * the width crosses the tablet breakpoint token. _busy, _wide and the error fields carry state
 * between these handlers.
 */
#pragma warning disable CS0105

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Linq;
using Ixtelio.Desktop.Foundation;
using System.Runtime.CompilerServices;
using Windows.Foundation;
using System.Runtime.InteropServices;
using WinRT;
#pragma warning disable CS0169
#pragma warning disable CS0414
#pragma warning disable CS0649






namespace Ixtelio.Desktop.Kit.Controls
{
    /// <summary>
    /// A complete sign-in screen.
    /// </summary>
    public sealed partial class IxtelioSignInSurface : global::Microsoft.UI.Xaml.Controls.UserControl
    {

        /// <summary>
        /// Read from the markup right after InitializeComponent, so ApplyBrand can restore the
        /// rail's own look when no palette applies.
        /// </summary>
        private readonly Microsoft.UI.Xaml.Media.Brush _railBackground;
        private readonly Microsoft.UI.Xaml.Media.Brush _railForeground;
        private Ixtelio.Desktop.Foundation.TenantBrand? _brand;
        private System.Uri? _logo;
        private Ixtelio.Desktop.Foundation.IxtelioSignInTexts? _texts;
        /// <summary>
        /// Token source of the sign-in in flight; Submit replaces it on each attempt, and the
        /// control cancels it on unload.
        /// </summary>
        private System.Threading.CancellationTokenSource? _attempt;
        private string? _emailError;
        private string? _passwordError;
        /// <summary>
        /// The failure sentence on show, kept so SetTexts can rebuild the error bar's text with new
        /// texts.
        /// </summary>
        private string? _failure;
        private bool _busy;
        /// <summary>
        /// Starts false, so a first resize at a narrow width returns before touching the columns,
        /// and the markup's own layout stays until the width first reaches the breakpoint.
        /// </summary>
        private bool _wide;

        public void SetBrand(
            Ixtelio.Desktop.Foundation.TenantBrand? brand,
            System.Uri? logo)
        {
            // A brand without identity is stored as null, so it gets the same default look as no
            // brand at all.
            _brand = brand?.HasIdentity == true ? brand : null;
            _logo = logo;
            ApplyBrand();
        }

        private void ApplyBrand()
        {
            var palette = _brand?.Palette();

            // Falls back from the brand's name to the texts' product name, and otherwise keeps the
            // current text.
            RailProduct.Text = _brand?.DisplayName ?? _texts?.Product ?? RailProduct.Text;
            // Both colours must be present; a palette with only a primary colour gets the default
            // look.
            if (palette?.Primary is { } background && palette.OnPrimary is { } letter)
            {
                BrandRail.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                    Colour(background));
                RailProduct.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                    Colour(letter));
                RailPromise.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                    Colour(letter));
                SubmitButton.Background = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                    Colour(background));
                SubmitButton.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                    Colour(letter));
                SubmitText.Foreground = new Microsoft.UI.Xaml.Media.SolidColorBrush(
                    Colour(letter));
            }
            else
            {
                BrandRail.Background = _railBackground;
                RailProduct.Foreground = _railForeground;
                RailPromise.Foreground = _railForeground;
                // ClearValue removes the local value, so the button and its text return to their
                // style's brushes rather than to a stored brush.
                SubmitButton.ClearValue(Microsoft.UI.Xaml.Controls.Control.BackgroundProperty);
                SubmitButton.ClearValue(Microsoft.UI.Xaml.Controls.Control.ForegroundProperty);
                SubmitText.ClearValue(Microsoft.UI.Xaml.Controls.TextBlock.ForegroundProperty);
            }

            // The rail and the compact brand get the same brand and logo; only the inverse flag
            // differs.
            RailBrand.SetBrand(_brand, _logo, inverse: true);
            CompactBrand.SetBrand(_brand, _logo, inverse: false);
        }

        /// <summary>
        /// Splits a packed ARGB value into bytes, from the top byte down: 0x80FF0000 gives alpha
        /// 128, red 255, green 0 and blue 0.
        /// </summary>
        private static Windows.UI.Color Colour(uint argb) =>
            Windows.UI.Color.FromArgb(
                (byte)((argb >> 24) & 0xFFu),
                (byte)((argb >> 16) & 0xFFu),
                (byte)((argb >> 8) & 0xFFu),
                (byte)(argb & 0xFFu));

        private void OnScrollSizeChanged(
            object sender,
            Microsoft.UI.Xaml.SizeChangedEventArgs e) => ResizeCenteredContent();

        private void ResizeCenteredContent()
        {
            // Viewport height less vertical padding; as the grid's minimum height it lets short
            // content fill the viewport while taller content still scrolls.
            var innerHeight = PageScroll.ViewportHeight
                - PageScroll.Padding.Top
                - PageScroll.Padding.Bottom;
            // Skips heights of zero or less, which occur before the first layout or when the
            // padding exceeds the viewport.
            if (innerHeight > 0)
            {
                CenterGrid.MinHeight = innerHeight;
            }

            var wide = ActualWidth
                >= IxtelioToken.Value("IxtelioBreakpointTablet");
            // Only a crossing of the breakpoint rebuilds the columns and brand visibility.
            if (wide == _wide)
            {
                return;
            }

            _wide = wide;
            RailColumn.Width = wide
                ? new Microsoft.UI.Xaml.GridLength(1, Microsoft.UI.Xaml.GridUnitType.Star)
                : new Microsoft.UI.Xaml.GridLength(0);
            BrandRail.Visibility = wide
                ? Microsoft.UI.Xaml.Visibility.Visible
                : Microsoft.UI.Xaml.Visibility.Collapsed;
            CompactBrand.Visibility = wide
                ? Microsoft.UI.Xaml.Visibility.Collapsed
                : Microsoft.UI.Xaml.Visibility.Visible;
            // In the wide layout the rail shows the subtitle as its promise text, so the header
            // drops it.
            Header.Subtitle = wide ? string.Empty : _texts?.Subtitle ?? string.Empty;
        }

        public IxtelioSignInSurface()
        {
            this.InitializeComponent();
            _railBackground = BrandRail.Background;
            _railForeground = RailProduct.Foreground;

            Loaded += OnLoaded;
            Unloaded += (_, _) => _attempt?.Cancel();
        }

        /// <summary>
        /// Submit returns early while this is null; it receives the trimmed email, the password and
        /// the attempt's token.
        /// </summary>
        public Ixtelio.Desktop.Foundation.IxtelioSignInAttempt? Attempt { get; set; }

        public Action<
            string,
            string>? SignedIn { get; set; }

        public void SetTexts(Ixtelio.Desktop.Foundation.IxtelioSignInTexts texts)
        {
            _texts = texts;
            CompactBrand.Text = texts.Product;
            RailProduct.Text = texts.Product;
            RailPromise.Text = texts.Subtitle;
            Header.Title = texts.Title;
            // Follows the layout already chosen, so texts set after a resize still match it.
            Header.Subtitle = _wide ? string.Empty : texts.Subtitle;
            EmailField.Label = texts.EmailLabel;
            EmailField.Hint = texts.EmailHint;
            PasswordField.Label = texts.PasswordLabel;
            PasswordField.Hint = texts.PasswordHint;
            SignInErrorBar.Title = texts.ErrorTitle;
            // Keeps the busy wording if the texts change while an attempt runs.
            SubmitText.Text = _busy ? texts.Working : texts.Submit;
            ApplyBrand();
            Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(
                SubmitButton,
                _busy ? texts.Working : texts.Submit);
            ShowFieldErrors();
            // Re-renders a failure on show: the title comes from the new texts, but the sentence
            // stays as it was worked out from the old ones.
            if (_failure is not null)
            {
                ShowFailureText(texts);
            }
        }

        public void SetNotice(string sentence)
        {
            NoticeBanner.Message = sentence ?? string.Empty;
            // A null or empty sentence closes the banner.
            NoticeBanner.IsOpen = !string.IsNullOrEmpty(sentence);
        }

        public void FocusFirstField() => EmailBox.Focus(
            Microsoft.UI.Xaml.FocusState.Programmatic);

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ResizeCenteredContent();
            FocusFirstField();
        }

        private void OnFieldKeyDown(object sender, KeyRoutedEventArgs e)
        {
            // While busy, Enter is neither handled nor submitted.
            if (e.Key == Windows.System.VirtualKey.Enter && !_busy)
            {
                e.Handled = true;
                Submit();
            }
        }

        private void OnSubmit(object sender, RoutedEventArgs e) => Submit();

        private async void Submit()
        {
            // Validate comes last in the guard, so field errors only appear when texts and Attempt
            // exist and no attempt is running.
            if (_texts is not { } texts
                || Attempt is null
                || _busy
                || !Validate(texts))
            {
                return;
            }

            // Cancels any earlier source before replacing it.
            _attempt?.Cancel();
            _attempt = new System.Threading.CancellationTokenSource();
            // Busy disables the fields and the button, so no second submit can start while the
            // attempt is awaited.
            SetBusy(true);
            ClearFailure();

            IxtelioSignInOutcome? outcome = null;
            try
            {
                // The trimmed email is both sent and passed to SignedIn; the password is sent
                // exactly as typed.
                var email = EmailBox.Text.Trim();
                var result = await Attempt(
                    email,
                    PasswordBox.Password,
                    _attempt.Token);

                // A cancelled result returns silently, and the finally block still clears the busy
                // state.
                if (result.Failure?.Kind == Ixtelio.Desktop.Foundation.ApiFailureKind.Cancelled)
                {
                    return;
                }

                if (result.Token is { } token)
                {
                    // Both boxes are emptied before SignedIn runs.
                    EmailBox.Text = string.Empty;
                    PasswordBox.Password = string.Empty;
                    SignedIn?.Invoke(token, email);
                    return;
                }

                // The failure is shown only after the finally block, so the fields are enabled
                // again when ShowFailure moves focus into them.
                outcome = result;
            }
            finally
            {
                SetBusy(false);
            }

            if (outcome is not null)
            {
                ShowFailure(outcome, texts);
            }
        }

        private bool Validate(Ixtelio.Desktop.Foundation.IxtelioSignInTexts texts)
        {
            // Both errors are worked out before any focus moves, so both show together; a
            // whitespace-only email counts as empty, while the password is not trimmed.
            _emailError = EmailBox.Text.Trim().Length == 0 ? texts.EmailRequired : null;
            _passwordError = PasswordBox.Password.Length == 0
                ? texts.PasswordRequired
                : null;
            ShowFieldErrors();
            if (_emailError is not null)
            {
                EmailBox.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
                return false;
            }

            if (_passwordError is not null)
            {
                PasswordBox.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
                return false;
            }

            return true;
        }

        private void ShowFieldErrors()
        {
            EmailField.Error = _emailError ?? string.Empty;
            PasswordField.Error = _passwordError ?? string.Empty;
        }

        private void OnEmailChanged(object sender, Microsoft.UI.Xaml.Controls.TextChangedEventArgs e)
        {
            // Typing clears only this field's error.
            _emailError = null;
            ShowFieldErrors();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            _passwordError = null;
            ShowFieldErrors();
        }

        private void ShowFailure(
            Ixtelio.Desktop.Foundation.IxtelioSignInOutcome outcome,
            Ixtelio.Desktop.Foundation.IxtelioSignInTexts texts)
        {
            // A result without failure details counts as a network failure when choosing where
            // focus goes.
            var kind = outcome.Failure?.Kind
                ?? Ixtelio.Desktop.Foundation.ApiFailureKind.Network;
            _failure = Ixtelio.Desktop.Foundation.IxtelioSignInSentences.For(outcome, texts);
            ShowFailureText(texts);
            SignInErrorBar.IsOpen = true;

            // When IsCorrectable accepts the kind, focus goes to the password box; otherwise it
            // goes to the submit button.
            if (Ixtelio.Desktop.Foundation.IxtelioSignInSentences.IsCorrectable(kind))
            {
                PasswordBox.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
            }
            else
            {
                SubmitButton.Focus(Microsoft.UI.Xaml.FocusState.Programmatic);
            }

            // Queued on the dispatcher so the newly opened error bar is laid out before the action
            // area is brought into view.
            DispatcherQueue.TryEnqueue(() =>
            {
                ActionArea.UpdateLayout();
                ActionArea.StartBringIntoView();
            });
        }

        private void ShowFailureText(
            Ixtelio.Desktop.Foundation.IxtelioSignInTexts? texts)
        {
            SignInErrorBar.Message = _failure ?? string.Empty;
            // Joins the non-blank parts with ". ": a title "Sign-in failed" and a sentence "Wrong
            // password" give "Sign-in failed. Wrong password".
            SignInErrorBar.AccessibleName = string.Join(
                ". ",
                new[]
                {
                    texts?.ErrorTitle,
                    _failure
                }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        private void ClearFailure()
        {
            _failure = null;
            // Only closes the bar; its message stays until the next ShowFailureText.
            SignInErrorBar.IsOpen = false;
        }

        private void SetBusy(bool busy)
        {
            _busy = busy;
            EmailBox.IsEnabled = !busy;
            PasswordBox.IsEnabled = !busy;
            SubmitButton.IsEnabled = !busy;
            BusyRing.IsActive = busy;
            BusyRing.Visibility = busy
                ? Microsoft.UI.Xaml.Visibility.Visible
                : Microsoft.UI.Xaml.Visibility.Collapsed;
            // With no texts set, the button's text and accessible name become empty.
            SubmitText.Text = busy ? _texts?.Working ?? string.Empty : _texts?.Submit ?? string.Empty;
            Microsoft.UI.Xaml.Automation.AutomationProperties.SetName(
                SubmitButton,
                busy ? _texts?.Working ?? string.Empty : _texts?.Submit ?? string.Empty);
        }


    }
}

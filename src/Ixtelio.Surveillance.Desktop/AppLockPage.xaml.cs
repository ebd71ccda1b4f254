using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Shared.Contracts.Surveillance;
using Windows.System;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Unlock screen for an application that is already signed in but has locked itself.</summary>
/// <remarks>
/// The owner types the application's PIN; the service verifies it, and on success the host resumes the session.
/// </remarks>
public sealed partial class AppLockPage : Page
{
   /// <summary>
   /// Kept equal to the settings page's minimum, so a PIN that can be saved can always be typed
   /// here.
   /// </summary>
   const int MinimumPinLength = 6;

   readonly SurveillanceApi _api;
   readonly IIxtelioStrings _strings;
   readonly Action _onUnlocked;
   readonly Action _onSignOut;
   /// <summary>
   /// One source per attempt; unloading the page cancels the call in flight.
   /// </summary>
   CancellationTokenSource? _attempt;
   bool _busy;
   /// <summary>
   /// Remembered so a language change can re-render the notice on screen; null means no notice is
   /// shown.
   /// </summary>
   string? _refusalKey;
   DateTimeOffset? _refusalUntil;

   /// <summary>Creates the unlock screen.</summary>
   /// <param name="api">The API client.</param>
   /// <param name="strings">The wording source.</param>
   /// <param name="onUnlocked">Invoked once the owner has proven their identity; the host resumes the session.</param>
   /// <param name="onSignOut">Invoked when the owner gives up and wants to start over.</param>
   public AppLockPage(SurveillanceApi api, IIxtelioStrings strings, Action onUnlocked, Action onSignOut)
   {
      InitializeComponent();
      _api = api;
      _strings = strings;
      _onUnlocked = onUnlocked;
      _onSignOut = onSignOut;
      Loaded += OnLoaded;
      // Cancelling on unload stops a late verification from acting on a page that is gone.
      Unloaded += (_, _) => _attempt?.Cancel();
      ApplyLanguage();
   }

   /// <summary>Applies the current wording; invoked on create and whenever the language changes.</summary>
   public void ApplyLanguage()
   {
      Brand.Text = _strings.Get("local_shell_product");
      Header.Title = _strings.Get("local_applock_heading");
      Header.Subtitle = _strings.Get("local_applock_hint");
      PinField.Label = _strings.Get("local_applock_pin_label");
      PinField.Hint = _strings.Get("local_applock_pin_support");
      UnlockText.Text = _strings.Get(_busy ? "local_applock_unlocking" : "local_applock_unlock");
      SignOutText.Text = _strings.Get("local_applock_signed_out");

      // Re-render the notice already on screen so it follows the new language too.
      if (_refusalKey != null)
         ShowRefusal(_refusalKey, _refusalUntil);
   }

   void OnLoaded(object sender, RoutedEventArgs e)
   {
      ResizeCenteredContent();
      PinBox.Focus(FocusState.Programmatic);
   }

   void OnScrollSizeChanged(object sender, SizeChangedEventArgs e) => ResizeCenteredContent();

   // The ScrollViewer gives its content unbounded height; a minimum height equal to the viewport keeps the content centred and still lets it scroll when taller.
   void ResizeCenteredContent()
   {
      // Subtracting the padding keeps the minimum height inside the viewport, so a page that fits
      // never gets a scrollbar. Example: a 600 viewport with 24 top and bottom padding gives 552.
      double height = PageScroll.ViewportHeight - PageScroll.Padding.Top - PageScroll.Padding.Bottom;
      // Before layout the viewport can be zero, and a zero or negative minimum would mean nothing.
      if (height > 0)
         CenterGrid.MinHeight = height;
   }

   void OnPinChanged(object sender, RoutedEventArgs e)
   {
      // Typing again clears the refusal rather than leaving a stale notice beside a different attempt.
      LockErrorBar.IsOpen = false;
      _refusalKey = null;
      UnlockButton.IsEnabled = !_busy && PinBox.Password.Length >= MinimumPinLength;
   }

   void OnPinKeyDown(object sender, KeyRoutedEventArgs e)
   {
      // The busy check stops Enter from starting a second verification while one is running.
      if (e.Key == VirtualKey.Enter && !_busy)
      {
         // Marking the key handled keeps Enter from reaching other handlers once an attempt
         // starts.
         e.Handled = true;
         Unlock();
      }
   }

   void OnUnlock(object sender, RoutedEventArgs e) => Unlock();

   void OnSignOut(object sender, RoutedEventArgs e) => _onSignOut();

   async void Unlock()
   {
      // Guards both the button and the Enter key, so a short PIN never reaches the service.
      if (_busy || PinBox.Password.Length < MinimumPinLength)
         return;

      _attempt?.Cancel();
      _attempt = new CancellationTokenSource();

      SetBusy(true);
      ApiResult<VerifyAppLockResponse> result = await _api.VerifyAppLockAsync(PinBox.Password, _attempt.Token);

      if (result.Succeeded)
      {
         VerifyAppLockResponse verified = result.Value!;
         if (verified.Unlocked)
         {
            // The PIN is cleared before handing control back, so it is not left in the box once
            // the host resumes.
            PinBox.Password = string.Empty;
            // Busy is cleared before the callback, which returns early and skips the common reset
            // below.
            SetBusy(false);
            _onUnlocked();
            return;
         }

         // A verified refusal carries its own reason and, when locked out, the time the lockout
         // ends.
         ShowRefusal(verified.Reason, verified.LockedUntilUtc);
      }
      else
      {
         ShowFailure(result.Failure);
      }

      SetBusy(false);
      // Focus returns to the box so another attempt can be typed at once; the box was disabled
      // while busy.
      PinBox.Focus(FocusState.Programmatic);
   }

   void ShowFailure(ApiFailure failure)
   {
      string key = failure.Kind switch
      {
         ApiFailureKind.Network => "local_applock_unreachable",
         ApiFailureKind.Unauthorized => "local_applock_signing_expired",
         _ => "local_applock_refused",
      };
      ShowRefusal(key);
   }

   void ShowRefusal(string? reason, DateTimeOffset? lockedUntilUtc = null)
   {
      // Service reasons map to local keys; a reason already a local key is kept as is, and
      // anything else, null included, becomes the generic refusal.
      string key = reason switch
      {
         "app-lock.pin-incorrect" => "local_applock_pin_incorrect",
         "app-lock.pin-malformed" => "local_applock_pin_malformed",
         "app-lock.locked-out" => "local_applock_locked_out",
         "app-lock.not-configured" => "local_applock_not_configured",
         "app-lock.password-incorrect" => "local_applock_password_incorrect",
         _ => reason is not null && reason.StartsWith("local_applock_", StringComparison.Ordinal) ? reason : "local_applock_refused",
      };

      _refusalKey = key;
      _refusalUntil = lockedUntilUtc;
      var text = _strings.Get(key);
      // Only the lockout wording takes the end time as a format argument; an unknown time falls
      // back to its own wording.
      if (key == "local_applock_locked_out" && lockedUntilUtc is { } until)
         text = string.Format(System.Globalization.CultureInfo.CurrentCulture, text, MomentText.Format(until.UtcDateTime, _strings.Get("local_applock_unknown_time")));

      LockErrorBar.Message = text;
      LockErrorBar.IsOpen = true;
   }

   void SetBusy(bool busy)
   {
      _busy = busy;
      PinBox.IsEnabled = !busy;
      UnlockButton.IsEnabled = !busy && PinBox.Password.Length >= MinimumPinLength;
      BusyRing.IsActive = busy;
      BusyRing.Visibility = busy ? Visibility.Visible : Visibility.Collapsed;
      UnlockText.Text = _strings.Get(busy ? "local_applock_unlocking" : "local_applock_unlock");
   }
}

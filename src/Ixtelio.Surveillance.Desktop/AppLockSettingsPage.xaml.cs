/*
 * Settings page that reads the app-lock state on load and then lets the owner turn the lock on,
 * change its PIN or remove it through the service. The last view the service returned decides
 * which credential a save sends: the current PIN while the lock is on, the account password while
 * it is off. Removing sends the password. Each successful save or remove replaces the view, clears
 * every field and shows a notice. A failure shows an error instead, and only one of the two bars
 * is open at a time. _busy keeps a second save or remove from starting while one is awaited.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// Whether the application locks itself, and the PIN that is typed to get it back.
/// </summary>
public sealed partial class AppLockSettingsPage : Page
{
   /// <summary>
   /// Checked against both the new PIN and, when the lock is on, the current PIN.
   /// </summary>
   const int MinimumPinLength = 6;

   readonly SurveillanceApi _api;
   readonly IIxtelioStrings _strings;
   /// <summary>
   /// Only the initial read uses this token, so unloading cancels that read but not a save or
   /// remove in flight.
   /// </summary>
   CancellationTokenSource? _call;
   /// <summary>
   /// Null until the first successful read or save; null counts as lock off everywhere it is
   /// tested.
   /// </summary>
   AppLockView? _view;
   bool _busy;

   /// <summary>Creates the settings work surface.</summary>
   /// <param name="api">The surveillance API client.</param>
   /// <param name="strings">The language-aware string source.</param>
   public AppLockSettingsPage(SurveillanceApi api, IIxtelioStrings strings)
   {
      InitializeComponent();
      _api = api;
      _strings = strings;
      Loaded += OnLoaded;
      Unloaded += (_, _) => _call?.Cancel();
      ApplyLanguage();
   }

   /// <summary>Applies the current wording; invoked on create and whenever the language changes.</summary>
   public void ApplyLanguage()
   {
      Header.Title = _strings.Get("local_applock_settings_title");
      Header.Subtitle = _strings.Get("local_applock_settings_intro");

      CurrentPinField.Label = _strings.Get("local_applock_current_pin");
      CurrentPinField.Hint = _strings.Get("local_applock_pin_support");
      PasswordField.Label = _strings.Get("local_applock_password");
      PasswordField.Hint = _strings.Get("local_applock_password_hint");
      NewPinField.Label = _strings.Get("local_applock_new_pin");
      NewPinField.Hint = _strings.Get("local_applock_pin_support");

      SaveText.Text = _strings.Get(_view?.Enabled == true ? "local_applock_change" : "local_applock_save");
      RemoveText.Text = _strings.Get("local_applock_remove");
      ApplyStateText();
   }

   async void OnLoaded(object sender, RoutedEventArgs e)
   {
      // Loaded can fire again after the page is re-added, so an earlier unfinished read is
      // cancelled before a new one starts.
      _call?.Cancel();
      _call = new CancellationTokenSource();

      ApiResult<AppLockView> result = await _api.ReadAppLockAsync(_call.Token);
      if (result.Succeeded)
         ApplyView(result.Value!);
      else
         ShowFailure(result.Failure);
   }

   async void OnSave(object sender, RoutedEventArgs e)
   {
      // A new PIN shorter than the minimum returns without any message.
      if (_busy || NewPinBox.Password.Length < MinimumPinLength)
         return;

      bool enabled = _view?.Enabled == true;
      if (enabled && CurrentPinBox.Password.Length < MinimumPinLength)
      {
         ShowError(_strings.Get("local_applock_current_pin_needed"));
         return;
      }

      if (!enabled && PasswordBox.Password.Length == 0)
      {
         ShowError(_strings.Get("local_applock_password_needed"));
         return;
      }

      SetBusy(true);
      // Exactly one credential is sent: with the lock on it is (current PIN, null, new PIN), with
      // it off (null, password, new PIN).
      ApiResult<AppLockView> result = await _api.SaveAppLockAsync(
         enabled ? CurrentPinBox.Password : null,
         enabled ? null : PasswordBox.Password,
         NewPinBox.Password,
         CancellationToken.None);

      if (result.Succeeded)
      {
         ApplyView(result.Value!);
         ClearFields();
         ShowNotice(_strings.Get("local_applock_saved"));
      }
      else
      {
         ShowFailure(result.Failure);
      }

      SetBusy(false);
   }

   async void OnRemove(object sender, RoutedEventArgs e)
   {
      if (_busy || PasswordBox.Password.Length == 0)
      {
         ShowError(_strings.Get("local_applock_password_needed"));
         return;
      }

      SetBusy(true);
      // No token is passed, so the removal runs to completion even if the page unloads.
      ApiResult<AppLockView> result = await _api.RemoveAppLockAsync(PasswordBox.Password, CancellationToken.None);

      if (result.Succeeded)
      {
         ApplyView(result.Value!);
         ClearFields();
         ShowNotice(_strings.Get("local_applock_removed"));
      }
      else
      {
         ShowFailure(result.Failure);
      }

      SetBusy(false);
   }

   void ApplyView(AppLockView view)
   {
      _view = view;
      CurrentPinBox.Password = string.Empty;
      // The current-PIN box is only usable while a lock exists to prove.
      CurrentPinBox.IsEnabled = view.Enabled;
      SaveText.Text = _strings.Get(view.Enabled ? "local_applock_change" : "local_applock_save");
      ApplyStateText();
      // Closes only the error bar; a caller that succeeds then opens the notice bar after this.
      ErrorBar.IsOpen = false;
   }

   void ApplyStateText()
   {
      StateText.Text = _strings.Get(_view?.Enabled == true ? "local_applock_settings_on" : "local_applock_settings_off");
   }

   void ClearFields()
   {
      CurrentPinBox.Password = string.Empty;
      PasswordBox.Password = string.Empty;
      NewPinBox.Password = string.Empty;
   }

   void SetBusy(bool busy)
   {
      _busy = busy;
      // Only the buttons are disabled; the text boxes stay editable during a call.
      SaveButton.IsEnabled = !busy;
      RemoveButton.IsEnabled = !busy;
   }

   void ShowFailure(ApiFailure failure)
   {
      // Prefer the failure's own message; otherwise fall back to local wording chosen by its kind.
      string key = failure.Kind switch
      {
         ApiFailureKind.Network => "local_applock_unreachable",
         ApiFailureKind.Unauthorized => "local_applock_signing_expired",
         _ => "local_applock_refused",
      };
      // For example, a Network failure with no message shows the local unreachable wording.
      ShowError(failure.Message ?? _strings.Get(key));
   }

   void ShowNotice(string text)
   {
      NoticeBar.Message = text;
      NoticeBar.IsOpen = true;
      // Opening either bar closes the other, so a success and an error never show together.
      ErrorBar.IsOpen = false;
   }

   void ShowError(string text)
   {
      ErrorBar.Message = text;
      ErrorBar.IsOpen = true;
      NoticeBar.IsOpen = false;
   }
}

using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Microsoft.UI.Xaml;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Turns the service's camera kind and state codes into the operator's language.</summary>
public static class CameraLabels
{
   /// <summary>Turns the service's kind code into the operator's language.</summary>
   /// <param name="value">The service's camera kind code.</param>
   /// <param name="strings">The application's wording source.</param>
   /// <remarks>Unknown codes pass through unchanged, so a camera from a newer service still reads as its own name.</remarks>
   public static string Kind(string? value, IIxtelioStrings strings) => value switch
   {
      "NetworkCamera" => strings.Get("local_kind_networkcamera"),
      "OnvifCamera" => strings.Get("local_kind_onvifcamera"),
      "PersonalCamera" => strings.Get("local_kind_personalcamera"),
      "Other" => strings.Get("local_kind_other"),
      _ => value!,
   };

   /// <summary>Turns the service's state code into the operator's language.</summary>
   /// <param name="value">The service's camera state code.</param>
   /// <param name="strings">The application's wording source.</param>
   /// <remarks>Unknown codes pass through unchanged, so a camera from a newer service still reads as its own name.</remarks>
   public static string State(string? value, IIxtelioStrings strings) => value switch
   {
      "Online" => strings.Get("local_state_online"),
      "Offline" => strings.Get("local_state_offline"),
      "Unconfigured" => strings.Get("local_state_unconfigured"),
      "Retired" => strings.Get("local_state_retired"),
      "Faulted" => strings.Get("local_state_faulted"),
      _ => value!,
   };

   /// <summary>Decides how the state reads at a glance.</summary>
   /// <param name="value">The service's camera state code.</param>
   /// <remarks>
   /// Accent marks an online camera; retired and faulted cameras read as needing attention; any other state reads neutral,
   /// so a mark is never invented for a state the service did not vouch for.
   /// </remarks>
   public static IxtelioTone Tone(string? value) => value switch
   {
      "Online" => IxtelioTone.Ok,
      "Retired" => IxtelioTone.Bad,
      "Faulted" => IxtelioTone.Bad,
      _ => IxtelioTone.Quiet,
   };
}

/// <summary>Turns domain camera rows into display view rows, carrying localized labels, metadata, and actions.</summary>
public static class CameraRowProjection
{
   /// <summary>Projects camera rows into display view rows.</summary>
   /// <param name="rows">The rows to project.</param>
   /// <param name="strings">The application's wording source.</param>
   /// <param name="retireCommand">
   /// Builds the retire command for a row, or returns <see langword="null"/> when none is available.
   /// </param>
   /// <returns>The display view rows, in the same order as the input.</returns>
   public static IReadOnlyList<CameraRowView> Build(
      IReadOnlyList<CameraRow> rows,
      IIxtelioStrings strings,
      Func<CameraRow, System.Windows.Input.ICommand?>? retireCommand = null)
   {
      List<CameraRowView> views = new(rows.Count);
      // Read once, outside the loop, since every row without a location shares it.
      string unknown = strings.Get("local_cameras_unknown");

      foreach (CameraRow row in rows)
      {
         string stateLabel = CameraLabels.State(row.ConnectionState, strings);
         string kindLabel = CameraLabels.Kind(row.Kind, strings);
         // Blank or whitespace locations read as unknown; others are trimmed so stray spaces do
         // not show.
         string location = string.IsNullOrWhiteSpace(row.Location) ? unknown : row.Location.Trim();
         // A never-seen camera skips the time formatting and reads as never seen.
         string lastSeen = row.LastSeenAtUtc is null
            ? strings.Get("local_cameras_never_seen")
            : strings.Format("local_cameras_lastseen", MomentText.Format(row.LastSeenAtUtc, strings.Get("local_cameras_never_seen")));
         string meta = kindLabel + " · " + location;

         // One sentence for the row, so a screen reader announces the camera as an item rather than four labelless texts.
         string accessibleName = strings.Format("local_cameras_row_name", row.Name, stateLabel, meta, lastSeen);

         // A retired camera offers no retirement; retiring it again would change nothing.
         System.Windows.Input.ICommand? command = retireCommand is null || row.ConnectionState == "Retired" ? null : retireCommand(row);

         views.Add(new CameraRowView
         {
            Id = row.Id,
            Name = row.Name,
            StateLabel = stateLabel,
            Tone = CameraLabels.Tone(row.ConnectionState),
            MetaText = meta,
            LastSeenText = lastSeen,
            AccessibleName = accessibleName,
            RetireCommand = command,

            // Every retire field follows the command, so they cannot disagree with it.
            RetireLabel = command is null ? string.Empty : strings.Get("local_camera_retire"),
            RetireName = command is null ? string.Empty : strings.Format("local_camera_retire_named", row.Name),

            // The camera id keeps each row's automation id unique.
            RetireAutomationId = command is null ? string.Empty : $"RetireButton-{row.Id}",
            RetireVisibility = command is null ? Visibility.Collapsed : Visibility.Visible,
         });
      }

      return views;
   }
}

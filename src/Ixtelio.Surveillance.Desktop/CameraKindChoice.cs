namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// Decides how the camera kind choice is offered: blocked when there is no kind, chosen automatically when there is one, searchable when there are more.
/// </summary>
public static class CameraKindChoice
{
   public enum Mode
   {
      Blocked,
      Automatic,
      Searchable,
   }

   /// <summary>
   /// Zero kinds blocks the choice, one is picked automatically, and two or more offer a search.
   /// </summary>
   public static Mode For(IReadOnlyList<string> kinds)
      => kinds.Count switch
      {
         0 => Mode.Blocked,
         1 => Mode.Automatic,
         _ => Mode.Searchable,
      };
}

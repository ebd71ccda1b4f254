/*
 * Reasons a session ends; TokenRefused is its only value.
 */
namespace Ixtelio.Desktop.Foundation;

public enum SessionEndReason
{
    TokenRefused,
}

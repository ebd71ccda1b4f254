/*
 * Describes a destination by id, label, icon and optional access key.
 */
namespace Ixtelio.Desktop.Kit;

public sealed record IxtelioDestination(string Id, string Label, string Icon, string? AccessKey = null);

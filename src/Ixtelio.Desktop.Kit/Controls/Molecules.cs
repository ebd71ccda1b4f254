/*
 * Small shared contracts for labelled elements and read rows, plus enums for dialog outcomes and
 * quiet or pop icon variants.
 */
using Microsoft.UI.Xaml;

namespace Ixtelio.Desktop.Kit.Controls;

public interface IIxtelioLabelled
{
    UIElement LabelledElement { get; }
}

public interface IIxtelioReadRow
{
    string AccessibleName { get; }

    string Key { get; }
}

public enum IxtelioDialogOutcome
{
    Cancelled,
    Succeeded,
    Failed,
}

public enum IxtelioIconVariant
{
    Quiet,
    Pop,
}

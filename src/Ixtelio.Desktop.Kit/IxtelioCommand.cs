/*
 * Wraps a delegate as an ICommand for a template's button. It can always run, so it never
 * raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace Ixtelio.Desktop.Kit;

/// <summary>A command that runs the action it was given, with the command parameter.</summary>
public sealed class IxtelioCommand(Action<object?> execute) : ICommand
{
    public event EventHandler? CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter) => execute(parameter);
}

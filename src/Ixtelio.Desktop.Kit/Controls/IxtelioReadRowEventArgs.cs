using System;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>The row a reader activated in an IxtelioReadList.</summary>
public sealed class IxtelioReadRowEventArgs(IIxtelioReadRow row) : EventArgs
{
    public IIxtelioReadRow Row { get; } = row;
}

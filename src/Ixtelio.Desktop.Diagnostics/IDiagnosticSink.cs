using Ixtelio.Shared.Kernel;

namespace Ixtelio.Desktop.Diagnostics;

/// <summary>Receives a diagnostic event to be recorded.</summary>
internal interface IDiagnosticSink
{
    void Record(DiagnosticEvent diagnostic);
}

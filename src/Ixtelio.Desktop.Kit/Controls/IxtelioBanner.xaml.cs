using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>A page-level message in one of the pill's tones. Closed, it takes no space.</summary>
public sealed partial class IxtelioBanner : UserControl
{
    private IxtelioTone _tone = IxtelioTone.Quiet;

    public IxtelioBanner() => InitializeComponent();

    /// <summary>
    /// The banner itself collapses with the bar, so a closed banner leaves no gap in a stack.
    /// </summary>
    public bool IsOpen
    {
        get => Bar.IsOpen;
        set
        {
            Bar.IsOpen = value;
            Visibility = value ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public string Title { get => Bar.Title; set => Bar.Title = value; }

    public string Message { get => Bar.Message; set => Bar.Message = value; }

    /// <summary>Info and Quiet both read as plain information.</summary>
    public IxtelioTone Tone
    {
        get => _tone;
        set
        {
            _tone = value;
            Bar.Severity = value switch
            {
                IxtelioTone.Ok => InfoBarSeverity.Success,
                IxtelioTone.Warn => InfoBarSeverity.Warning,
                IxtelioTone.Bad => InfoBarSeverity.Error,
                _ => InfoBarSeverity.Informational,
            };
        }
    }

    /// <summary>What assistive technology announces for the banner as a whole.</summary>
    public string AccessibleName
    {
        get => AutomationProperties.GetName(Bar);
        set => AutomationProperties.SetName(Bar, value);
    }
}

/*
 * A page header control that shows a title, an optional subtitle, an optional count and a slot for
 * action elements. Setting Subtitle or Count to null or an empty string collapses that text. The
 * Actions dependency property puts its element into the action host whenever it changes. On each
 * size change, the control compares its width to a breakpoint token and moves the actions either
 * beside the title on the right or into a row beneath it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

public sealed partial class IxtelioPageHeader : UserControl
{
    // What the right-hand action slot shows.
    public static readonly DependencyProperty ActionsProperty = DependencyProperty.Register(nameof(Actions), typeof(UIElement), typeof(IxtelioPageHeader), new PropertyMetadata(null, (sender, args) => ((IxtelioPageHeader)sender).ActionsHost.Content = args.NewValue));
    public IxtelioPageHeader()
    {
        InitializeComponent();
    }

    // Adapt to width: below the mobile breakpoint the actions move under the title.
    void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // For example, if the token were 640, a width of 500 puts the actions in row 1, column 0,
        // spanning both columns. The title then also spans both columns.
        bool stacked = e.NewSize.Width < IxtelioToken.Value("IxtelioBreakpointMobile");
        Grid.SetColumn(ActionsHost, stacked ? 0 : 1);
        Grid.SetColumnSpan(ActionsHost, stacked ? 2 : 1);
        Grid.SetRow(ActionsHost, stacked ? 1 : 0);
        ActionsHost.HorizontalAlignment = stacked ? HorizontalAlignment.Left : HorizontalAlignment.Right;
        Grid.SetColumnSpan(TitleBlock, stacked ? 2 : 1);
        // Only a StackPanel of actions is re-oriented; other content keeps its own layout.
        if (ActionsHost.Content is StackPanel actions)
        {
            actions.Orientation = stacked ? Orientation.Vertical : Orientation.Horizontal;
            actions.HorizontalAlignment = stacked ? HorizontalAlignment.Stretch : HorizontalAlignment.Right;
        }
    }

    public string Title { get => TitleText.Text; set => TitleText.Text = value; }
    public string Subtitle
    {
        get => SubtitleText.Text;
        set
        {
            SubtitleText.Text = value;
            SubtitleText.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
    public string Count
    {
        get => CountText.Text;
        set
        {
            CountText.Text = value;
            CountText.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
    public UIElement Actions
    {
        get => (UIElement)GetValue(ActionsProperty);
        set => SetValue(ActionsProperty, value);
    }
}

/*
 * Builds styled text and layout elements: each text block takes a style from the application
 * resources by key and wraps its text, and each stack takes its spacing from a named token. Panel
 * and Stack fill a new vertical stack in argument order, while Fact appends to a stack the caller
 * already holds.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Ixtelio.Desktop.Kit.Controls;

public static class IxtelioComposition {
    /// <summary>
    /// The title is added first, so with no children the panel holds only its heading.
    /// </summary>
    public static IxtelioPanel Panel(string title, params UIElement[] children) {
        var stack = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        stack.Children.Add(new TextBlock { Text = title, Style = Application.Current.Resources["IxtelioItemTitleStyle"] as Style, TextWrapping = TextWrapping.Wrap });

        foreach (UIElement child in children) {
            stack.Children.Add(child);
        }

        return new IxtelioPanel() { Content = stack };
    }

    /// <summary>
    /// The label's top margin sets each pair apart from whatever precedes it in the stack.
    /// </summary>
    public static void Fact(StackPanel stack, string label, string value) {
        stack.Children.Add(new TextBlock { Text = label, Style = Application.Current.Resources["IxtelioHintStyle"] as Style, TextWrapping = TextWrapping.Wrap, Margin = new(0, IxtelioToken.Value("IxtelioSpaceTight"), 0, 0) });
        stack.Children.Add(new TextBlock { Text = value, Style = Application.Current.Resources["IxtelioBodyTextStyle"] as Style, TextWrapping = TextWrapping.Wrap });
    }

    public static TextBlock Body(string text) {
        return new TextBlock { Text = text, Style = Application.Current.Resources["IxtelioBodyTextStyle"] as Style, TextWrapping = TextWrapping.Wrap };
    }

    public static TextBlock Hint(string text) {
        return new TextBlock { Text = text, Style = Application.Current.Resources["IxtelioHintStyle"] as Style, TextWrapping = TextWrapping.Wrap };
    }

    /// <summary>
    /// Uses the same spacing as Panel's inner stack, with no title or wrapper.
    /// </summary>
    public static StackPanel Stack(params UIElement[] children) {
        var stack = new StackPanel { Spacing = IxtelioToken.Value("IxtelioSpaceSnug") };
        foreach (UIElement child in children) {
            stack.Children.Add(child);
        }

        return stack;
    }
}

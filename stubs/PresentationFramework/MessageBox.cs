// Stand-in for WPF's message box under Mono, which has no WPF: an assembly named PresentationFramework
// that goes beside the plug-in at run time. Show writes the caption and text to standard error.
using System;

namespace System.Windows
{
    public enum MessageBoxButton { OK = 0 }

    public enum MessageBoxImage { None = 0, Error = 16, Asterisk = 64 }

    public enum MessageBoxResult { None = 0, OK = 1 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            Console.Error.WriteLine($"[{caption}] {messageBoxText}");
            return MessageBoxResult.OK;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return Show(messageBoxText, caption);
        }
    }
}

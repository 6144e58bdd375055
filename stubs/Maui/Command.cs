// Stands in for Microsoft.Maui.Controls.Command: an ICommand that runs the given action.
using System.Windows.Input;

namespace Microsoft.Maui.Controls;

public class Command : ICommand
{
    readonly Action _execute;

    public Command(Action execute) => _execute = execute ?? throw new ArgumentNullException(nameof(execute));

    /// <summary>
    /// CanExecute is always true, so it never changes.
    /// </summary>
    public event EventHandler CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => _execute();
}

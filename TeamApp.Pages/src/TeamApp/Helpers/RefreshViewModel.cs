/*
 * Exposes a bindable MAUI refresh command whose execution runs an asynchronous handler method.
 */
using Microsoft.Maui.Controls;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace TeamApp.Helpers;

public class RefreshViewModel : INotifyPropertyChanged
{
    public ICommand RefreshCommand
    {
        // Each read builds a new Command, whose action starts ExecuteRefreshAsync without the
        // invoker awaiting it.
        get { return new Command(async () => await ExecuteRefreshAsync()); }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    private async Task ExecuteRefreshAsync()
    {
    }
}

// Stand-in for the PureMVC framework (interfaces): the notification the commands and mediators receive.
namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }
        object Body { get; }
        string Type { get; }
    }
}

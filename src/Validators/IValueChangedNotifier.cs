/*
 * Lets an object raise PropertyChanged through FirePropertyChanged and report through
 * NotifyEnabled whether notification is on.
 */
namespace VALRELIO.Workflow.Common.Validators
{
    public interface IValueChangedNotifier
    {
        // 通知是否可用
        bool NotifyEnabled { get; }

        event PropertyChangedHandler PropertyChanged;

        void FirePropertyChanged(object sender, PropertyChangedEventArgs e);
    }
}

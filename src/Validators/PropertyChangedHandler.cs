/*
 * Defines the callback signature for PropertyChanged, taking the sender and the change arguments.
 */
namespace VALRELIO.Workflow.Common.Validators
{
    public delegate void PropertyChangedHandler(object sender, PropertyChangedEventArgs args);
}

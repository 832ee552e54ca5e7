/*
 * Callback interface with two Ok overloads, one of which adds an isNewData flag beside the sender
 * and the data.
 */
namespace MobileService.Helper
{
    public interface IListener
    {
        void Ok(object sender, object data);
        void Ok(object sender, bool isNewData, object data);
    }
}

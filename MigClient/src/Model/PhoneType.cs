/*
 * Pairs an ID with a Title; plain auto-properties, no change notification.
 */
namespace Valdeto.Mig.Model
{
    public class PhoneType
    {
        public string ID { get; set; }
        public string Title { get; set; }
    }
}

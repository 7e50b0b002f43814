namespace Valdeto.Mig.Model
{
    /// <summary>
    /// A plain ID/Title pair with no change notification.
    /// </summary>
    public class Scheme
    {
        public string ID { get; set; }
        public string Title { get; set; }
    }
}

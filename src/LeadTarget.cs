namespace Obsalin
{
    /// <summary>
    /// A listing found on a list page: its link as found, and the address of its detail page.
    /// </summary>
    public class LeadTarget
    {
        public string Id { get; set; }
        public string Url { get; set; }
    }
}

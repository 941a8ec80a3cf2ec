namespace Obsalin
{
    /// <summary>
    /// A result read from a listing's detail page.
    /// </summary>
    public class Lead
    {
        public string Title { get; set; }
        public string Phone { get; set; }
        public string Url { get; set; }
    }
}

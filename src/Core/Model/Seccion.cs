namespace NorleNo.Core.Model
{
    public class Seccion
    {
        public string Name { get; set; }

        public string FilterTag { get; set; }

        /// <summary>
        /// Set by the app from FilterTag; the server does not send it.
        /// </summary>
        public int ImageResourceId { get; set; }
    }
}

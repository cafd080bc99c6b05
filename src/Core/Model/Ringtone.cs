namespace NorleNo.Core.Model
{
    public class Ringtone
    {
        public string Name { get; set; }

        /// <summary>
        /// Asset name without the ".aac" extension.
        /// </summary>
        public string File { get; set; }
    }
}

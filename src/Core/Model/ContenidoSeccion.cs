/*
 * Holds one entry of a section's content list, deserialized from the server with one property per
 * field.
 */
namespace NorleNo.Core.Model
{
    public class ContenidoSeccion
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int Plays { get; set; }

        public string Duration { get; set; }

        public string SnapshotUrl { get; set; }

        public string Embed { get; set; }
    }
}

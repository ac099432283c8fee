/*
 * Plain image holder with no change notification: an id, a display source, raw bytes, extension,
 * URL, and preview and delete commands.
 */
using Microsoft.Maui.Controls;

namespace BELVEVAN.Models
{
    public class ImageModel
    {
        public int Id { get; set; }
        public ImageSource Images { get; set; }
        public byte[] ImageData { get; set; }

        public Command PreviewImage { get; set; }

        public Command DeleteImage { get; set; }

        public string ImageExtn { get; set; }

        public string ImageURL { get; set; }
    }
}

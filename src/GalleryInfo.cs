/*
 * Holds one gallery image row, used both to send image fields for insert or update and to receive
 * image query results.
 */
using System;

namespace Sageframe.ImageAlbumGallery
{
    public class GalleryInfo
    {
        public int AlbumID { get; set; }
        public int ImageID { get; set; }
        public string ImageName { get; set; }
        public string ImageCaption { get; set; }
        public bool IsActive { get; set; }
        public string AddedBy { get; set; }
        public DateTime AddedOn { get; set; }
        public int RowTotal { get; set; }
        public int RowNum { get; set; }
        public string AlbumImagesPreview { get; set; }
    }
}

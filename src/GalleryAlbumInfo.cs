/*
 * Holds one gallery album, used as input to the album insert/update call and as the shape that
 * album queries are mapped into.
 */
using System;

namespace Sageframe.ImageAlbumGallery
{
    public class GalleryAlbumInfo
    {
        public int AlbumID { get; set; }
        public string AlbumName { get; set; }
        public bool IsActive { get; set; }
        public string AddedBy { get; set; }
        /// <summary>
        /// AddedOn, UpdatedBy and UpdatedOn are not among the parameters AddUpdateGalleryAlbum
        /// sends.
        /// </summary>
        public DateTime AddedOn { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }
        public int userModuleID { get; set; }
        public int PortalID { get; set; }
        public string CultureCode { get; set; }
        public int RowNum { get; set; }
        public int RowTotal { get; set; }
        public int TotalImages { get; set; }
        public string AlbumImagesPreview { get; set; }
    }
}

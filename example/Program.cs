/*
 * Creates an album, adds two images to it, renames the album, lists albums and images, reads one
 * image back, and then deletes an image and the album, printing what each call gave. The album ID
 * that the first AddUpdateGalleryAlbum call returns is written back into objAlbum. Every later
 * step keys off that ID or off the two image IDs that AddImage returns.
 */
using System;

namespace Sageframe.ImageAlbumGallery
{
    /// <summary>
    /// Walks an album through galleryController's eight calls, against the database that test.sh
    /// prepares, and prints what each call returned.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            galleryController objController = new galleryController();
            GalleryAlbumInfo objAlbum = new GalleryAlbumInfo();
            objAlbum.AlbumName = "Holiday";
            objAlbum.IsActive = true;
            objAlbum.AddedBy = "admin";
            objAlbum.userModuleID = 1;
            objAlbum.PortalID = 1;
            objAlbum.CultureCode = "en-US";
            // Storing the returned ID in objAlbum lets the call at the rename pass the album's
            // real AlbumID. Without it, the rename would go out with AlbumID still at its default
            // value.
            objAlbum.AlbumID = objController.AddUpdateGalleryAlbum(objAlbum);
            Console.WriteLine("Added album " + objAlbum.AlbumID);

            int firstImageID = AddImage(objController, objAlbum.AlbumID, "beach.jpg");
            int secondImageID = AddImage(objController, objAlbum.AlbumID, "hills.jpg");
            Console.WriteLine("Added images " + firstImageID + " and " + secondImageID);

            objAlbum.AlbumName = "Summer holiday";
            Console.WriteLine("Renamed album " + objController.AddUpdateGalleryAlbum(objAlbum) + " to " + objController.GetGalleryAlbumByID(objAlbum.AlbumID).AlbumName);

            // Module 1, portal 1 and culture en-US are the values set on objAlbum, so the new
            // album falls inside this filter. The last two arguments page from offset 0 with at
            // most 10 rows.
            foreach (GalleryAlbumInfo objInfo in objController.GetAllGalleryAlbum(1, 1, "en-US", 0, 10))
            {
                Console.WriteLine("Album " + objInfo.AlbumName + ": row " + objInfo.RowNum + " of " + objInfo.RowTotal + ", " + objInfo.TotalImages + " images, preview " + objInfo.AlbumImagesPreview);
            }
            foreach (GalleryInfo objInfo in objController.GetAllGalleryAlbumImages(objAlbum.AlbumID, 0, 10))
            {
                Console.WriteLine("Image " + objInfo.ImageName + ": row " + objInfo.RowNum + " of " + objInfo.RowTotal + ", preview " + objInfo.AlbumImagesPreview);
            }

            GalleryInfo objImage = objController.GetGalleryImageByID(secondImageID);
            Console.WriteLine("Image " + objImage.ImageID + " is " + objImage.ImageName + " (" + objImage.ImageCaption + ")");

            objController.DeleteGalleryImageByID(firstImageID);
            // Count is taken from a page capped at 10 rows. That is enough here, since only two
            // images were added and one was deleted.
            Console.WriteLine("Deleted image " + firstImageID + "; the album has " + objController.GetAllGalleryAlbumImages(objAlbum.AlbumID, 0, 10).Count + " left");
            objController.DeleteGalleryAlbumByID(objAlbum.AlbumID);
            // The tests expect GetGalleryAlbumByID to give null for an ID that is gone, so this
            // line prints whether a lookup still finds the album.
            Console.WriteLine("Deleted album " + objAlbum.AlbumID + "; still found: " + (objController.GetGalleryAlbumByID(objAlbum.AlbumID) != null));
        }

        private static int AddImage(galleryController objController, int albumID, string imageName)
        {
            GalleryInfo objInfo = new GalleryInfo();
            objInfo.AlbumID = albumID;
            objInfo.ImageName = imageName;
            // The caption uses the file name up to its first dot, so "beach.jpg" gives "A view of
            // the beach". A name with no dot is used whole.
            objInfo.ImageCaption = "A view of the " + imageName.Split('.')[0];
            objInfo.IsActive = true;
            objInfo.AddedBy = "admin";
            // ImageID is left unset, so the call inserts a row and returns the new image's ID.
            return objController.AddUpdateGalleryImages(objInfo);
        }
    }
}

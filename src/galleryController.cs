/*
 * Public entry points for the gallery's album and image operations, while the data-provider
 * methods they call are internal. Each method creates a new GalleryDataProvider, forwards its
 * arguments unchanged and returns the provider's result. It adds no checks, caching or state of
 * its own. Exceptions from the provider or the database are rethrown to the caller.
 */
using System;
using System.Collections.Generic;

namespace Sageframe.ImageAlbumGallery
{
    public class galleryController
    {
        /// <summary>
        /// Returns the provider's int from the album insert/update call as is, and callers must
        /// interpret it themselves.
        /// </summary>
        public int AddUpdateGalleryAlbum(GalleryAlbumInfo objInfo)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                return objProvider.AddUpdateGalleryAlbum(objInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public GalleryAlbumInfo GetGalleryAlbumByID(int AlbumID)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                return objProvider.GetGalleryAlbumByID(AlbumID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deleting gives no result back, so callers learn of a failure only through an exception.
        /// </summary>
        public void DeleteGalleryAlbumByID(int AlbumID)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                objProvider.DeleteGalleryAlbumByID(AlbumID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// offset and limit reach the stored procedure unmodified, so callers choose the page
        /// values.
        /// </summary>
        public List<GalleryAlbumInfo> GetAllGalleryAlbum(int userModuleID, int portalID, string cultureCode, int offset, int limit)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                return objProvider.GetAllGalleryAlbum(userModuleID, portalID, cultureCode, offset, limit);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //images

        public List<GalleryInfo> GetAllGalleryAlbumImages(int AlbumID, int offset, int limit)
        {
            // Lists one album's images, and as with the album list, offset and limit go through
            // unmodified.
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                return objProvider.GetAllGalleryAlbumImages(AlbumID, offset, limit);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The ImageID on objInfo is sent with the other image fields, and the provider returns the
        /// handler's int unchanged.
        /// </summary>
        public int AddUpdateGalleryImages(GalleryInfo objInfo)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                return objProvider.AddUpdateGalleryImages(objInfo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public GalleryInfo GetGalleryImageByID(int ImageID)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                return objProvider.GetGalleryImageByID(ImageID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern as the album delete: a fresh provider per call and no return value.
        /// </summary>
        public void DeleteGalleryImageByID(int ImageID)
        {
            try
            {
                GalleryDataProvider objProvider = new GalleryDataProvider();
                objProvider.DeleteGalleryImageByID(ImageID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Runs the gallery's stored procedures for albums and their images, one method per procedure. Each
 * method copies its arguments or object fields into a list of named parameters, creates a fresh
 * SQLHandler and hands both to it, so no state is kept between calls and the class has no fields.
 * Reads come back mapped into GalleryAlbumInfo or GalleryInfo objects, and writes return an int or
 * nothing. Any exception is rethrown to the caller, which in the shown code is galleryController.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using SageFrame.Web.Utilities;

namespace Sageframe.ImageAlbumGallery
{
    public class GalleryDataProvider
    {
        /// <summary>
        /// Sends seven album fields to a single procedure for both adding and updating. AddedOn,
        /// UpdatedBy, UpdatedOn, TotalImages, RowNum, RowTotal and AlbumImagesPreview are not
        /// passed, so values set on them have no effect here.
        /// </summary>
        internal int AddUpdateGalleryAlbum(GalleryAlbumInfo objInfo)
        {
            try
            {

                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();

                parms.Add(new KeyValuePair<string, object>("@AlbumID", objInfo.AlbumID));
                parms.Add(new KeyValuePair<string, object>("@AlbumName", objInfo.AlbumName));
                parms.Add(new KeyValuePair<string, object>("@IsActive", objInfo.IsActive));
                parms.Add(new KeyValuePair<string, object>("@AddedBy", objInfo.AddedBy));
                parms.Add(new KeyValuePair<string, object>("@PortalID", objInfo.PortalID));
                parms.Add(new KeyValuePair<string, object>("@userModuleID", objInfo.userModuleID));
                parms.Add(new KeyValuePair<string, object>("@CultureCode", objInfo.CultureCode));
                SQLHandler _sagesql = new SQLHandler();

                // The third argument gives '@outStatus' as an extra parameter name, and whatever
                // int SQLHandler.ExecuteNonQuery returns for this call is passed back unchanged.
                return _sagesql.ExecuteNonQuery("[dbo].[usp_ImageGalleryAlbumInsertUpdate]", parms, "@outStatus");

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Looks up one album by AlbumID and maps the result into a single GalleryAlbumInfo.
        /// </summary>
        internal GalleryAlbumInfo GetGalleryAlbumByID(int AlbumID)
        {
            try
            {
                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();
                parms.Add(new KeyValuePair<string, object>("@AlbumID", AlbumID));
                SQLHandler sagesql = new SQLHandler();
                return sagesql.ExecuteAsObject<GalleryAlbumInfo>("[dbo].[usp_ImageGalleryAlbumGetByID]", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void DeleteGalleryAlbumByID(int AlbumID)
        {
            try
            {
                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();
                parms.Add(new KeyValuePair<string, object>("@AlbumID", AlbumID));
                SQLHandler sagesql = new SQLHandler();
                // The handler's return value is discarded, so the caller cannot tell from this
                // method whether a row was removed.
                sagesql.ExecuteNonQuery("[dbo].[usp_ImageGalleryAlbumDeleteByID]", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the module, portal and culture filters along with offset and limit, unchanged and
        /// with no range checks, so any paging rules live in the procedure.
        /// </summary>
        internal List<GalleryAlbumInfo> GetAllGalleryAlbum(int userModuleID, int portalID, string cultureCode, int offset, int limit)
        {
            try
            {
                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();

                parms.Add(new KeyValuePair<string, object>("@userModuleID", userModuleID));
                parms.Add(new KeyValuePair<string, object>("@portalID", portalID));
                parms.Add(new KeyValuePair<string, object>("@cultureCode", cultureCode));
                parms.Add(new KeyValuePair<string, object>("@offset", offset));
                parms.Add(new KeyValuePair<string, object>("@limit", limit));

                SQLHandler _sageSql = new SQLHandler();

                return _sageSql.ExecuteAsList<GalleryAlbumInfo>("[dbo].[usp_ImageGalleryAlbumGetAll]", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the images of one album, again passing offset and Limit through unchanged, and
        /// maps each row into a GalleryInfo.
        /// </summary>
        internal List<GalleryInfo> GetAllGalleryAlbumImages(int AlbumID, int offset, int Limit)
        {
            try
            {
                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();

                parms.Add(new KeyValuePair<string, object>("@AlbumID", AlbumID));
                parms.Add(new KeyValuePair<string, object>("@offset", offset));
                parms.Add(new KeyValuePair<string, object>("@Limit", Limit));

                SQLHandler _sageSql = new SQLHandler();

                return _sageSql.ExecuteAsList<GalleryInfo>("[dbo].[usp_ImageGalleryAlbumImagesGetAll]", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends six image fields, including ImageID, to a single insert/update procedure. AddedOn,
        /// RowTotal, RowNum and AlbumImagesPreview are not passed.
        /// </summary>
        internal int AddUpdateGalleryImages(GalleryInfo objInfo)
        {
            try
            {

                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();

                parms.Add(new KeyValuePair<string, object>("@AlbumID", objInfo.AlbumID));
                parms.Add(new KeyValuePair<string, object>("@ImageName", objInfo.ImageName));
                parms.Add(new KeyValuePair<string, object>("@ImageCaption", objInfo.ImageCaption));
                parms.Add(new KeyValuePair<string, object>("@IsActive", objInfo.IsActive));
                parms.Add(new KeyValuePair<string, object>("@AddedBy", objInfo.AddedBy));
                parms.Add(new KeyValuePair<string, object>("@ImageID", objInfo.ImageID));
                SQLHandler _sagesql = new SQLHandler();

                // As with albums, the int returned for the '@outStatus' call is handed back
                // unchanged.
                return _sagesql.ExecuteNonQuery("[dbo].[usp_ImageGalleryImagesInsertUpdate]", parms, "@outStatus");

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Fetches a single image by ImageID and maps it into one GalleryInfo.
        /// </summary>
        internal GalleryInfo GetGalleryImageByID(int ImageID)
        {
            try
            {
                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();
                parms.Add(new KeyValuePair<string, object>("@ImageID", ImageID));
                SQLHandler sagesql = new SQLHandler();
                return sagesql.ExecuteAsObject<GalleryInfo>("[dbo].[usp_ImageGalleryImageGetByID]", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void DeleteGalleryImageByID(int ImageID)
        {
            try
            {
                List<KeyValuePair<string, object>> parms = new List<KeyValuePair<string, object>>();
                parms.Add(new KeyValuePair<string, object>("@ImageID", ImageID));
                SQLHandler sagesql = new SQLHandler();
                // Like the album delete, the handler's result is dropped and nothing is returned.
                sagesql.ExecuteNonQuery("[dbo].[usp_ImageGalleryImageDeleteByID]", parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Tests each of galleryController's calls by round trip: rows are added through the add/update
 * calls, read back, and their stored columns, order, paging fields and deletion are compared.
 * Every album is made through AddAlbum under this instance's random module. Album listings filter
 * on that module, so albums from other tests or earlier runs stay out of the lists asserted here,
 * unless two instances draw the same number. Image listings are scoped by an album ID created
 * within the same test. Nothing is removed after a test passes.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Sageframe.ImageAlbumGallery.Tests
{
    /// <summary>
    /// Runs galleryController against the MariaDB that test.sh prepares. xunit makes a new instance
    /// for each test, so each test works in a userModuleID of its own.
    /// </summary>
    public class GalleryControllerTests
    {
        private readonly galleryController controller = new galleryController();
        /// <summary>
        /// Random.Next excludes its upper bound, so module is at most int.MaxValue - 1. That is why
        /// module + 1 in the filter test cannot overflow.
        /// </summary>
        private readonly int module = Random.Shared.Next(1, int.MaxValue);

        /// <summary>
        /// The defaults, portal 1 and en-US, match the filter that most listing calls pass. An
        /// album added without arguments therefore shows up in GetAllGalleryAlbum(module, 1,
        /// "en-US", ...).
        /// </summary>
        private int AddAlbum(string name, int portalID = 1, string cultureCode = "en-US")
        {
            return controller.AddUpdateGalleryAlbum(new GalleryAlbumInfo { AlbumName = name, IsActive = true, AddedBy = "tester", userModuleID = module, PortalID = portalID, CultureCode = cultureCode });
        }

        /// <summary>
        /// No ImageID is set, so the call inserts. The caption is built from the name so that
        /// GetGalleryImageByID_ReturnsStoredColumns can predict it.
        /// </summary>
        private int AddImage(int albumID, string name)
        {
            return controller.AddUpdateGalleryImages(new GalleryInfo { AlbumID = albumID, ImageName = name, ImageCaption = "caption of " + name, IsActive = true, AddedBy = "tester" });
        }

        [Fact]
        public void AddUpdateGalleryAlbum_InsertsThenUpdatesByID()
        {
            int albumID = AddAlbum("Holiday");
            Assert.True(albumID > 0);
            GalleryAlbumInfo album = controller.GetGalleryAlbumByID(albumID);
            album.AlbumName = "Summer";
            album.IsActive = false;
            album.AddedBy = "editor";
            // Calling again with the album's own ID must update that row in place and return the
            // same ID, not a new one.
            Assert.Equal(albumID, controller.AddUpdateGalleryAlbum(album));
            GalleryAlbumInfo updated = controller.GetGalleryAlbumByID(albumID);
            // AddedBy stays "tester" even though the update sent "editor". The update is expected
            // to write the sender into UpdatedBy and leave AddedBy as it was inserted.
            Assert.Equal(("Summer", false, "tester", "editor"), (updated.AlbumName, updated.IsActive, updated.AddedBy, updated.UpdatedBy));
            // Only the fact that UpdatedOn was set is checked, so it is compared with the default
            // rather than with a clock value.
            Assert.NotEqual(default(DateTime), updated.UpdatedOn);
        }

        [Fact]
        public void GetGalleryAlbumByID_ReturnsStoredColumns()
        {
            int albumID = AddAlbum("Holiday", 3, "ne-NP");
            GalleryAlbumInfo album = controller.GetGalleryAlbumByID(albumID);
            Assert.Equal((albumID, "Holiday", true, "tester"), (album.AlbumID, album.AlbumName, album.IsActive, album.AddedBy));
            // Portal 3 and ne-NP differ from AddAlbum's defaults, so a column that fell back to a
            // default would fail here.
            Assert.Equal((module, 3, "ne-NP"), (album.userModuleID, album.PortalID, album.CultureCode));
            Assert.NotEqual(default(DateTime), album.AddedOn);
            // A freshly inserted album has no UpdatedBy yet.
            Assert.Null(album.UpdatedBy);
        }

        [Fact]
        public void DeleteGalleryAlbumByID_RemovesAlbumAndItsImages()
        {
            int albumID = AddAlbum("Holiday");
            int imageID = AddImage(albumID, "a.png");
            controller.DeleteGalleryAlbumByID(albumID);
            Assert.Null(controller.GetGalleryAlbumByID(albumID));
            // Deleting an album is expected to remove its images as well.
            Assert.Null(controller.GetGalleryImageByID(imageID));
        }

        [Fact]
        public void GetAllGalleryAlbum_ListsAlbumsWithImageCountAndPreview()
        {
            int first = AddAlbum("First");
            int second = AddAlbum("Second");
            AddImage(first, "a.png");
            AddImage(first, "b.png");
            List<GalleryAlbumInfo> albums = controller.GetAllGalleryAlbum(module, 1, "en-US", 0, 10);
            // Albums are expected in insertion order, First before Second.
            Assert.Equal(new[] { first, second }, albums.ConvertAll(a => a.AlbumID));
            // TotalImages counts the album's images, and AlbumImagesPreview holds the name of the
            // first image added, "a.png".
            Assert.Equal((2, "a.png"), (albums[0].TotalImages, albums[0].AlbumImagesPreview));
            // An album with no images gives a count of 0 and a null preview.
            Assert.Equal((0, null), (albums[1].TotalImages, albums[1].AlbumImagesPreview));
        }

        [Fact]
        public void AddUpdateGalleryImages_InsertsThenUpdatesByID()
        {
            int imageID = AddImage(AddAlbum("Holiday"), "a.png");
            Assert.True(imageID > 0);
            GalleryInfo image = controller.GetGalleryImageByID(imageID);
            // Moving the image to another album checks that an update also rewrites AlbumID.
            image.AlbumID = AddAlbum("Other");
            image.ImageCaption = "Beach";
            image.IsActive = false;
            Assert.Equal(imageID, controller.AddUpdateGalleryImages(image));
            GalleryInfo updated = controller.GetGalleryImageByID(imageID);
            Assert.Equal((image.AlbumID, "Beach", false), (updated.AlbumID, updated.ImageCaption, updated.IsActive));
        }

        [Fact]
        public void GetGalleryImageByID_ReturnsStoredColumns()
        {
            int albumID = AddAlbum("Holiday");
            int imageID = AddImage(albumID, "a.png");
            GalleryInfo image = controller.GetGalleryImageByID(imageID);
            Assert.Equal((imageID, albumID, "a.png", "caption of a.png"), (image.ImageID, image.AlbumID, image.ImageName, image.ImageCaption));
            Assert.Equal((true, "tester"), (image.IsActive, image.AddedBy));
            Assert.NotEqual(default(DateTime), image.AddedOn);
        }

        [Fact]
        public void DeleteGalleryImageByID_RemovesOnlyThatImage()
        {
            int albumID = AddAlbum("Holiday");
            int kept = AddImage(albumID, "a.png");
            int deleted = AddImage(albumID, "b.png");
            controller.DeleteGalleryImageByID(deleted);
            Assert.Null(controller.GetGalleryImageByID(deleted));
            Assert.NotNull(controller.GetGalleryImageByID(kept));
        }

        [Fact]
        public void GetAllGalleryAlbumImages_ListsTheAlbumsImagesWithPreview()
        {
            int albumID = AddAlbum("Holiday");
            int first = AddImage(albumID, "a.png");
            int second = AddImage(albumID, "b.png");
            // The image in the other album must not appear in this album's list.
            AddImage(AddAlbum("Other"), "c.png");
            List<GalleryInfo> images = controller.GetAllGalleryAlbumImages(albumID, 0, 10);
            Assert.Equal(new[] { first, second }, images.ConvertAll(i => i.ImageID));
            // Every image row carries the album's preview, which is the first image's name, not
            // the row's own name.
            Assert.All(images, i => Assert.Equal("a.png", i.AlbumImagesPreview));
        }

        [Fact]
        public void GetAllGalleryAlbum_KeepsOnlyTheModulePortalAndCultureAskedFor()
        {
            int match = AddAlbum("Match");
            int otherPortal = AddAlbum("Other portal", 2);
            int otherCulture = AddAlbum("Other culture", 1, "fr-FR");
            // Each of the three calls changes one filter value and must return exactly the one
            // album stored with that value.
            Assert.Equal(new[] { match }, controller.GetAllGalleryAlbum(module, 1, "en-US", 0, 10).ConvertAll(a => a.AlbumID));
            Assert.Equal(new[] { otherPortal }, controller.GetAllGalleryAlbum(module, 2, "en-US", 0, 10).ConvertAll(a => a.AlbumID));
            Assert.Equal(new[] { otherCulture }, controller.GetAllGalleryAlbum(module, 1, "fr-FR", 0, 10).ConvertAll(a => a.AlbumID));
            // module + 1 holds none of this test's albums, so the list is expected to be empty.
            Assert.Empty(controller.GetAllGalleryAlbum(module + 1, 1, "en-US", 0, 10));
        }

        [Fact]
        public void Listings_PageByOffsetAndLimit_NumberingRowsInTheWholeMatch()
        {
            int albumID = AddAlbum("First");
            int second = AddAlbum("Second");
            AddAlbum("Third");
            // Offset 1 with limit 1 skips First and returns Second alone. RowNum 2 and RowTotal 3
            // are counted over all three matches, not within the page.
            GalleryAlbumInfo album = Assert.Single(controller.GetAllGalleryAlbum(module, 1, "en-US", 1, 1));
            Assert.Equal((second, 2, 3), (album.AlbumID, album.RowNum, album.RowTotal));
            // Offset 2 with limit 5 leaves only the third album, whose RowNum stays 3.
            Assert.Equal(3, Assert.Single(controller.GetAllGalleryAlbum(module, 1, "en-US", 2, 5)).RowNum);

            AddImage(albumID, "a.png");
            int secondImage = AddImage(albumID, "b.png");
            AddImage(albumID, "c.png");
            // Images page the same way: offset 1 with limit 1 returns b.png as row 2 of 3.
            GalleryInfo image = Assert.Single(controller.GetAllGalleryAlbumImages(albumID, 1, 1));
            Assert.Equal((secondImage, 2, 3), (image.ImageID, image.RowNum, image.RowTotal));
            Assert.Equal(3, Assert.Single(controller.GetAllGalleryAlbumImages(albumID, 2, 5)).RowNum);
        }

        [Fact]
        public void AddUpdate_MissingID_ReturnsZero()
        {
            int albumID = AddAlbum("Holiday");
            // int.MaxValue names a row that was never inserted, and updating it is expected to
            // return 0 rather than insert. The image points at a real album, so only the missing
            // ImageID can account for its 0.
            Assert.Equal(0, controller.AddUpdateGalleryAlbum(new GalleryAlbumInfo { AlbumID = int.MaxValue, AlbumName = "Missing", userModuleID = module, PortalID = 1 }));
            Assert.Equal(0, controller.AddUpdateGalleryImages(new GalleryInfo { ImageID = int.MaxValue, AlbumID = albumID, ImageName = "missing.png" }));
        }
    }
}

/*
 * Lays out a set of images as a grid on successive printed pages, as a PrintDocument. The
 * constructor fixes the grid and orientation and hooks three events. BeginPrint resets the image
 * cursor and records whether this is a preview, QueryPageSettings applies the orientation to each
 * page, and PrintPage draws the next batch. Each PrintPage call converts the printable area to
 * pixels, sizes the cells from the grid or from a fixed print size, centres the grid, then draws
 * each image inside a one-pixel black frame. m_nextImage is the state carried between pages, so
 * BeginPrint must run before the first PrintPage.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Plugins.Printing
{
    class ImagePrinting : PrintDocument
    {
        private ReadOnlyCollection<IImageData> m_images;
        private int m_imagesPerPage;
        /// <summary>
        /// Index of the first image not yet placed on a page; PrintPage advances it and BeginPrint
        /// resets it, so printing the same document again starts from the first image.
        /// </summary>
        private int m_nextImage;
        private int m_imageCols = 2;
        private int m_imageRows = 4;
        /// <summary>
        /// Recorded at BeginPrint; PrintToPreview switches drawing to thumbnails, adds the
        /// printable-area offset and stops paging after one page.
        /// </summary>
        private PrintAction m_printAction;
        private bool m_isLandscape;
        /// <summary>
        /// Size.Empty means cell sizes come from dividing the page by the grid; otherwise Width and
        /// Height are multiplied by the DPI, so they act as inches, e.g. 6 by 4 at 300 DPI gives
        /// 1800 by 1200 pixel cells.
        /// </summary>
        private Size m_printSize;

        /// <summary>
        /// Same as the full constructor with Size.Empty, so cells are sized from the page and the
        /// grid.
        /// </summary>
        internal ImagePrinting(ReadOnlyCollection<IImageData> images, 
                                    int imageCols, 
                                    int imageRows,
                                    bool landscape)
            :this(images, imageCols, imageRows, landscape, Size.Empty)
        {
        }

        internal ImagePrinting(ReadOnlyCollection<IImageData> images,
                                    int imageCols,
                                    int imageRows,
                                    bool landscape,
                                    Size printSize)
        {
            this.m_images = images;
            this.m_imageCols = imageCols;
            this.m_imageRows = imageRows;
            // Page capacity, e.g. 4 columns by 7 rows gives 28 images per page.
            this.m_imagesPerPage= m_imageCols * m_imageRows;
            this.m_isLandscape = landscape;
            this.m_printSize = printSize;

            this.BeginPrint += new PrintEventHandler(IamgePrinting_BeginPrint);
            this.PrintPage += new PrintPageEventHandler(IamgePrinting_PrintPage);
            this.QueryPageSettings += new QueryPageSettingsEventHandler(ImagePrinting_QueryPageSettings);
        }

        void ImagePrinting_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            // Raised before each page, so every page of the job gets the same orientation.
            e.PageSettings.Landscape = this.m_isLandscape;
        }

        void IamgePrinting_BeginPrint(object sender, PrintEventArgs e)
        {
            this.m_nextImage = 0;
            this.m_printAction = e.PrintAction;
        }

        void IamgePrinting_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle printRect = Rectangle.Ceiling(e.PageSettings.PrintableArea);
            // Mono leaves PrintableArea empty; the page bounds stand for it there.
            if (printRect.IsEmpty)
            {
                printRect = e.PageBounds;
            }
            // If the area is reported tall while landscape is set, swapping X with Y and width
            // with height turns it so the grid is laid out across the wide side.
            if (e.PageSettings.Landscape && printRect.Width < printRect.Height)
            {
                printRect = new Rectangle(printRect.Y, printRect.X, printRect.Height, printRect.Width);
            }

            int pageOffsetLeft = 0;
            int pageOffsetTop = 0;
            // PrintableArea is in hundredths of an inch, so multiplying by DPI and dividing by 100
            // gives pixels, e.g. Left 25 at 96 DPI gives 24; only a preview gets this margin
            // offset.
            if (this.m_printAction == PrintAction.PrintToPreview)
            {
                // Offset - Turning this into a pure unit converter
                pageOffsetLeft = (int)((printRect.Left * e.Graphics.DpiX) / 100.0f);
                pageOffsetTop = (int)((printRect.Top * e.Graphics.DpiY) / 100.0f);
            }

            // With 30 images and 28 per page, the first page takes 28 and the second min(2, 28) =
            // 2; an empty list takes none and ends the job.
            int imagesThisPage = 
                Math.Min(
                    this.m_images.Count - this.m_nextImage, 
                    this.m_imagesPerPage);


            IImageData[] images = new IImageData[imagesThisPage];

            for (int i = 0; i < images.Length; i++)
            {
                images[i] = m_images[m_nextImage++];
            }


            int axisX = 0;
            int axisY = 0;
            int screenWidth = 0;
            int screenHeight = 0;

            // Gets the dimension in pixels
            e.Graphics.PageUnit = GraphicsUnit.Pixel;

            // Page width/height in pixels
            screenWidth = (int)((printRect.Width * e.Graphics.DpiX) / 100.0f) - pageOffsetLeft;
            // e.g. 827 hundredths wide at 300 DPI gives 2481 pixels, less any preview offset.
            screenHeight = (int)((printRect.Height * e.Graphics.DpiY) / 100.0f) - pageOffsetTop;


            int sepX = 10;
            int sepY = 10;

            if (this.m_printSize == Size.Empty)
            {
                // Width and height in pixels of each image
                axisX = ( screenWidth - (sepX * (m_imageCols / 2))) / m_imageCols;
                // Only cols / 2 separators are subtracted, by integer division: 4 columns across
                // 2481 pixels gives (2481 - 20) / 4 = 615, while a single column subtracts none.
                axisY = (screenHeight - (sepY * (m_imageRows / 2))) / m_imageRows;
            }
            else
            {
                // Width and height in pixels of each image
                axisX = (int)(this.m_printSize.Width * e.Graphics.DpiX);
                axisY = (int)(this.m_printSize.Height * e.Graphics.DpiY);
            }

            int maxImageWidth = 0;
            int maxImageHeight = 0;

            foreach (IImageData imageData in images)
            {
                int width = 0;
                int height = 0;

                // width ends as the shorter side and height as the longer, so the size requested
                // below is for the landscape orientation the images get when drawn.
                if (imageData.ImageSize.Width < imageData.ImageSize.Height)
                {
                    width = imageData.ImageSize.Width;
                    height = imageData.ImageSize.Height;
                }
                else
                {
                    width = imageData.ImageSize.Height;
                    height = imageData.ImageSize.Width;
                }

                Size curImageSize =
                    ImageAlgo.GetImageProportionalSize(
                        new SizeF(height, width),
                        new SizeF(axisX, axisY));

                // Get the max sizes
                maxImageWidth = Math.Max(curImageSize.Width, maxImageWidth);
                maxImageHeight = Math.Max(curImageSize.Height, maxImageHeight);
            }


            // Centring treats every cell as the largest result found above; the span is that width
            // times the columns, with separators not included.
            int allWidth = maxImageWidth * m_imageCols;
            int allHeight = maxImageHeight * m_imageRows;

            // Center the images on the page
            int startAtX = ((screenWidth - allWidth) / 2) + pageOffsetLeft;
            int startAtY = ((screenHeight - allHeight) / 2) + pageOffsetTop;

            int thisY = 0;
            for (int i = 0; i < images.Length; i++)
            {
                IImageData imageData = images[i];

                Image img = null;

                // Get the image
                if (this.m_printAction == PrintAction.PrintToPreview)
                {
                    // A preview draws a copy of the thumbnail; a real print loads the full image
                    // through its format provider, and a null result skips that cell.
                    img = new Bitmap(imageData.Thumbnail);
                }
                else
                {
                    img = imageData.FormatProvider.LoadImage(imageData);
                }

                using (img)
                {
                    if (img == null)
                        continue;

                    // Make sure the image is in landscape
                    if (img.Width < img.Height)
                    {
                        // Portrait images are turned a quarter turn so their pixel size matches
                        // the landscape orientation used for all the layout sums.
                        img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                    // See what row 'y' is in
                    int row = i / m_imageCols;
                    // See what column 'x' is in
                    int col = m_imageCols - ((m_imageCols * (row + 1)) - i);


                    // row is i / m_imageCols and col works out to i % m_imageCols, e.g. 4 columns
                    // and i = 6 give row 1 and col 4 - (8 - 6) = 2. thisY holds the row last
                    // placed; on the first image of a new row, Y moves down by the tallest of the
                    // previous row's images, taken from ImageSize metadata rather than loaded
                    // pixels, plus sepY.
                    if (thisY != row)
                    {
                        // We're going down to the next row.
                        // Calculate the height of the images in the current
                        // collection
                        int maxHeight = 0;
                        for (int y = i - m_imageCols; y < i; y++)
                        {
                            IImageData imageDataH = images[y];
                            SizeF imageDataSize = new SizeF(imageDataH.ImageSize.Width,
                                                            imageDataH.ImageSize.Height);

                            if (imageDataSize.Width < imageDataSize.Height)
                            {
                                imageDataSize = new SizeF(imageDataSize.Height, imageDataSize.Width);
                            }

                            Size curImageSize =
                                ImageAlgo.GetImageProportionalSize(
                                    imageDataSize,
                                    new SizeF(axisX, axisY));

                            maxHeight = Math.Max(maxHeight, curImageSize.Height);
                        }

                        // Move to the next row by the maximum height
                        // of the images in the previousrow
                        startAtY += maxHeight + sepY;
                        thisY = row;
                    }

                    // Column 0 returns X to the centred left edge; other columns move right by the
                    // previous image's width, in the same landscape orientation, plus sepX.
                    if (col == 0)
                    {
                        // We're going back to column 0, reset the X position
                        startAtX = ((screenWidth - allWidth) / 2) + pageOffsetLeft;
                    }
                    else if (m_imageCols > 1)
                    {
                        // Move further to the right
                        SizeF imageDataSize = new SizeF(images[i - 1].ImageSize.Width,
                                                            images[i - 1].ImageSize.Height);

                        if (imageDataSize.Width < imageDataSize.Height)
                        {
                            imageDataSize = new SizeF(imageDataSize.Height, imageDataSize.Width);
                        }

                        Size curImageSize =
                            ImageAlgo.GetImageProportionalSize(
                                imageDataSize,
                                new SizeF(axisX, axisY));

                        startAtX += curImageSize.Width + sepX;
                    }


                    // Protect the sizings                    
                    Size imageSize =
                    ImageAlgo.GetImageProportionalSize(
                        new SizeF(img.Width, img.Height),
                        new SizeF(axisX, axisY));
                    
                    // Keep the rectangle of the image
                    Rectangle loc = new Rectangle
                    {
                        X = startAtX,
                        Y = startAtY,
                        Width = imageSize.Width,
                        Height = imageSize.Height
                    };                    
                  
                    // FIRST: draw the image
                    using (Region imageRegion = new Region(Rectangle.Inflate(loc, -1, -1)))
                    {
                        // The drawn rectangle is sized from the loaded image; the clip sits one
                        // pixel inside it so the frame drawn next lies outside the image pixels.
                        e.Graphics.Clip = imageRegion;
                        // The image is first rendered into a bitmap of exactly the rectangle's
                        // size made from the page Graphics, then copied unscaled onto the page at
                        // that rectangle.
                        using (Image tempImage = new Bitmap(imageSize.Width, loc.Size.Height, e.Graphics))
                        {
                            using (Graphics imgGraphics = Graphics.FromImage(tempImage))
                            {
                                imgGraphics.PageUnit = e.Graphics.PageUnit;
                                imgGraphics.DrawImage(img, 0, 0, loc.Width, loc.Height);
                            }
                            e.Graphics.DrawImageUnscaled(tempImage, loc);
                        }
                    }

                    // SECOND: Draw the border
                    // Expand the region by one pixel, draw a rectangle that 
                    // doesn't overlay the image itself.
                    using (Region borderRegion = new Region(Rectangle.Inflate(loc, 1, 1)))
                    {
                        // The clip is widened by one pixel so the outline drawn along the
                        // rectangle's edge is not cut away.
                        e.Graphics.Clip = borderRegion;
                        e.Graphics.DrawRectangle(Pens.Black, loc);
                    }
                }
            }

            // In a preview HasMorePages stays false, so only the first page is shown; a real print
            // asks for another page while images remain.
            if (m_images.Count > m_nextImage)
            {
                e.HasMorePages = this.m_printAction != PrintAction.PrintToPreview;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
    }
}

/*
 * Fills a full-colour image from a one-byte-per-sample Bayer mosaic stored row after row with no
 * stride, taking each missing colour as the mean of the nearest samples of that colour. The reads
 * assume red at even row and even column, blue at odd row and odd column, and green at every other
 * site. ConvertBayer writes three bytes per pixel into rows padded to a multiple of four bytes,
 * while ConvertLargeBayer32 writes one 32-bit value per pixel with no padding. Both fill the image
 * in the same order: the top row, then inner rows in pairs, then the bottom row. Each row is
 * written as its left edge pixel, a loop over inner columns two at a time, and its right edge
 * pixel. swapRednBlue only decides whether red or blue lands in the high byte.
 */
namespace Misc.Imaging.ImageFormatConverters
{
    /// <summary>
    /// Holds only static methods and no fields, so the two conversions share no state and can be
    /// called in any order.
    /// </summary>
    public class BayerConverter
    {
        /// <summary>
        /// pBayerImage must hold ImageWidth*ImageHeight bytes and pBmpImage ImageHeight*rowsize
        /// bytes. Edge pixels are handled on their own and inner pixels in column and row pairs, so
        /// the index layout matches even dimensions of at least 2; for width 8 the columns covered
        /// are 0, then 1..6 in pairs, then 7.
        /// </summary>
        public static unsafe void ConvertBayer(byte* pBayerImage, byte* pBmpImage, int ImageWidth, int ImageHeight, bool swapRednBlue)
        {
            // uint accumulators keep sums of up to four bytes (at most 1020) from overflowing
            // before the division; integer division truncates, e.g. (10 + 11) / 2 = 10, and no
            // average can exceed 255, so the byte masks never clip a channel.
            uint R, G, B, R1, R2, R3, R4, G1, G2, G3, G4, B1, B2, B3, B4;
            int colors = 3;
            // Adding ImageWidth % 4 rounds 3*width up to a multiple of four because 3w and -w are
            // equal mod 4: width 5 gives 15 + 1 = 16 bytes per row, width 6 gives 18 + 2 = 20,
            // width 8 gives 24 + 0.
            int pad = ImageWidth % 4;
            int rowsize = ImageWidth * colors + pad;
            // The top-left pixel is a red site: red is its own sample, blue is the one diagonal
            // neighbour, and green is the mean of the right and lower neighbours.
            R = *(pBayerImage + 0);
            B = *(pBayerImage + ImageWidth + 1);
            G = *(pBayerImage + 1);
            G2 = *(pBayerImage + ImageWidth);
            // Each store writes a uint at a three-byte pixel offset; on a little-endian machine
            // bytes 0, 1 and 2 get the low channel, green and the high channel, so without the
            // swap memory holds blue, green, red. Byte 3 is zero and lands on the next pixel's
            // first byte, which that pixel's own later store overwrites, so pixels must be written
            // in rising address order.
            if (swapRednBlue)
                *((uint*)(pBmpImage + 0 * rowsize + 0 * colors)) = (((B) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
            else
                *((uint*)(pBmpImage + 0 * rowsize + 0 * colors)) = (((R) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
            
            int x = 0, i;  // Src X                      
            // x counts column pairs in row 0; for width 8 it runs 0..2, so i covers columns 1..6
            // and column 7 is done after the loop.
            for (x = 0; x < ImageWidth / 2 - 1; x++)
            {
                // Odd columns of row 0 are green sites: red averages the left and right samples
                // and blue is the single sample directly below, since there is no row above.
                i = x * 2 + 1;
                R = *(pBayerImage + (i - 1));
                R1 = *(pBayerImage + (i + 1));
                G = *(pBayerImage + (i + 0));
                B = *(pBayerImage + (ImageWidth + i + 0));

                if (swapRednBlue)
                    *((uint*)(pBmpImage + 0 * rowsize + i * colors)) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R + R1) / 2) >> 0 & 0x000000FF);
                else
                    *((uint*)(pBmpImage + 0 * rowsize + i * colors)) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);

                // Even columns of row 0 are red sites: green averages left, right and below
                // (three, not four, because the upper row is missing) and blue averages the two
                // lower diagonals.
                i = x * 2 + 2;
                R = *(pBayerImage + (i + 0));
                G = *(pBayerImage + (i - 1));
                G2 = *(pBayerImage + (ImageWidth + i + 0));
                G3 = *(pBayerImage + (i + 1));
                B = *(pBayerImage + (ImageWidth + i - 1));
                B2 = *(pBayerImage + (ImageWidth + i + 1));
                if (swapRednBlue)
                    *((uint*)(pBmpImage + 0 * rowsize + i * colors)) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                else
                    *((uint*)(pBmpImage + 0 * rowsize + i * colors)) = (((R) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
            }

            // The top-right pixel, column ImageWidth-1, is a green site with one neighbour of each
            // other colour: red from the left, blue from below, no averaging.
            R = *(pBayerImage + (ImageWidth - 2));
            G = *(pBayerImage + (ImageWidth - 1));
            B = *(pBayerImage + (ImageWidth + ImageWidth - 1));
            if (swapRednBlue)
                *((uint*)(pBmpImage + 0 * rowsize + (ImageWidth - 1) * colors)) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
            else
                *((uint*)(pBmpImage + 0 * rowsize + (ImageWidth - 1) * colors)) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
            
            int y, j;      
            // Each pass handles a green/blue row j = 2y+1 and then a red/green row j = 2y+2; for
            // height 6, y runs 0..1 and covers rows 1 to 4, and row 5 is written after the loop.
            // Every row here has neighbours both above and below.
            for (y = 0; y < ImageHeight / 2 - 1; y++)
            {
                // The left edge of a green/blue row is green: red averages the samples above and
                // below, and blue is the sample to the right.
                j = y * 2 + 1;
                x = 0;
                R = *(pBayerImage + ((j - 1) * ImageWidth + x));
                R1 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                G = *(pBayerImage + ((j + 0) * ImageWidth + x));
                B = *(pBayerImage + ((j + 0) * ImageWidth + x + 1));

                // Output rows step by rowsize, not by width, so padding bytes sit between rows;
                // with width 5, pixel (0, 1) starts at byte 16.
                if (swapRednBlue)
                    *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R + R1) / 2) >> 0 & 0x000000FF);
                else
                    *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R + R1)/2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
                for (int col = 0; col < ImageWidth / 2 - 1; col++)
                {
                    // Odd columns of a green/blue row are blue sites: red averages the four
                    // diagonal samples and green the four orthogonal ones, e.g. red samples 100,
                    // 104, 96 and 100 give 400 / 4 = 100.
                    x = col * 2 + 1;
                     
                    R = *(pBayerImage + ((j - 1) * ImageWidth + x - 1));
                    R1 = *(pBayerImage + ((j + 1) * ImageWidth + x - 1));
                    R2 = *(pBayerImage + ((j - 1) * ImageWidth + x + 1));
                    R3 = *(pBayerImage + ((j + 1) * ImageWidth + x + 1));
                    G = *(pBayerImage + ((j + 0) * ImageWidth + x - 1));
                    G2 = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    G3 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                    G4 = *(pBayerImage + ((j + 0) * ImageWidth + x + 1));
                    B = *(pBayerImage + ((j + 0) * ImageWidth + x));
     if (swapRednBlue)
         *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B) << 16) & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + ((((R + R1 + R2 + R3) / 4)) >> 0 & 0x000000FF);
     else
         *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R + R1 + R2 + R3) / 4) << 16 & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);

                    // Even columns of a green/blue row are green sites: red averages the vertical
                    // neighbours and blue the horizontal ones.
                    x = col * 2 + 2;
                    R = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    R1 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                    G = *(pBayerImage + ((j + 0) * ImageWidth + x));
                    B = *(pBayerImage + ((j + 0) * ImageWidth + x - 1));
                    B2 = *(pBayerImage + ((j + 0) * ImageWidth + x + 1));

     if (swapRednBlue)
         *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
     else
         *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
                }
                // The right edge of a green/blue row is a blue site with no column beyond it: red
                // averages the two left diagonals and green the three samples above, left and
                // below.
                x = ImageWidth - 1;
                
                R = *(pBayerImage + ((j - 1) * ImageWidth + x - 1));
                R1 = *(pBayerImage + ((j + 1) * ImageWidth + x - 1));

                G = *(pBayerImage + ((j - 1) * ImageWidth + x));
                G2 = *(pBayerImage + ((j + 0) * ImageWidth + x - 1));
                G3 = *(pBayerImage + ((j + 1) * ImageWidth + x));

                B = *(pBayerImage + ((j + 0) * ImageWidth + x));

      if (swapRednBlue)
          *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
      else
          *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);

                // The left edge of the following red/green row is a red site: green averages
                // above, below and right, and blue the two right-hand diagonals.
                j = y * 2 + 2;
                x = 0;
                R = *(pBayerImage + (j * ImageWidth + x));
                G = *(pBayerImage + ((j - 1) * ImageWidth + x));
                G2 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                G3 = *(pBayerImage + (j * ImageWidth + x + 1));
                B = *(pBayerImage + ((j - 1) * ImageWidth + x + 1));
                B2 = *(pBayerImage + ((j + 1) * ImageWidth + x + 1));

                if (swapRednBlue)
                    *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                else
                    *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + ((((B + B2) / 2)) >> 0 & 0x000000FF);

                for (int col = 0; col < ImageWidth / 2 - 1; col++)
                {
                    // Odd columns of a red/green row are green sites: red averages left and right
                    // and blue above and below, the transpose of the green sites in the row
                    // before.
                    x = col * 2 + 1;
                    R = *(pBayerImage + (j * ImageWidth + x - 1));
                    R1 = *(pBayerImage + (j * ImageWidth + x + 1));
                    G = *(pBayerImage + (j * ImageWidth + x));
                    B = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    B2 = *(pBayerImage + ((j + 1) * ImageWidth + x));

                    if (swapRednBlue)
                        *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
                    else
                        *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);

                    // Even columns of a red/green row are red sites, mirroring the blue sites:
                    // green averages the four orthogonal samples and blue the four diagonals.
                    x = col * 2 + 2;
                    R = *(pBayerImage + (j * ImageWidth + x));
                    
                    G = *(pBayerImage + (j * ImageWidth + x - 1));
                    G2 = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    G3 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                    G4 = *(pBayerImage + (j * ImageWidth + x + 1));

                    B = *(pBayerImage + ((j - 1) * ImageWidth + x - 1));
                    B2 = *(pBayerImage + ((j + 1) * ImageWidth + x - 1));
                    B3 = *(pBayerImage + ((j - 1) * ImageWidth + x + 1));
                    B4 = *(pBayerImage + ((j + 1) * ImageWidth + x + 1));

                    
     if (swapRednBlue)
         *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B + B2 + B3 + B4) / 4) << 16 & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + ((((R)) >> 0 & 0x000000FF));
     else
         *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R) << 16) & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + ((((B + B2 + B3 + B4) / 4)) >> 0 & 0x000000FF);
                }
                // The right edge of a red/green row is a green site: red is the single sample to
                // its left and blue averages the samples above and below.
                x = ImageWidth - 1;
                j = y * 2 + 2;

                R = *(pBayerImage + (j * ImageWidth + x - 1));

                G = *(pBayerImage + (j * ImageWidth + x));

                B = *(pBayerImage + ((j - 1) * ImageWidth + x));
                B2 = *(pBayerImage + ((j + 1) * ImageWidth + x));

    if (swapRednBlue)
        *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R)) >> 0 & 0x000000FF));
    else
        *((uint*)(pBmpImage + j * rowsize + x * colors)) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
            }
            // The bottom row, ImageHeight-1, is a green/blue row for even heights and has no row
            // below; its left pixel is green, taking red from directly above and blue from the
            // right.
            R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth));
            G = *(pBayerImage + ((ImageHeight - 1) * ImageWidth));
            B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + 1));

            if (swapRednBlue)
                *((uint*)(pBmpImage + (ImageHeight - 1) * rowsize)) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
            else
                *((uint*)(pBmpImage + (ImageHeight - 1) * rowsize)) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);

            // Same column pairing as the top row, but neighbours come from the row above instead
            // of below.
            for (int col = 0; col < ImageWidth / 2 - 1; col++)
            {
                // Odd columns of the bottom row are blue sites: red averages the two upper
                // diagonals and green the samples left, above and right.
                x = col * 2 + 1; 
                R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x - 1));
                R1 = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x + 1));
                G = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x - 1));
                G2 = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x));
                G3 = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x + 1));
                B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x));

                if (swapRednBlue)
                    *((uint*)(pBmpImage + (ImageHeight - 1) * rowsize + x * colors)) = (((B) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
                else
                    *((uint*)(pBmpImage + (ImageHeight - 1) * rowsize + x * colors)) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);

                // Even columns of the bottom row are green sites: red is the sample above and blue
                // averages left and right.
                x = col * 2 + 2;
                R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x));
                G = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x));
                B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x - 1));
                B2 = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x + 1));

                if (swapRednBlue)
                    *((uint*)(pBmpImage + (ImageHeight - 1) * rowsize + x * colors)) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R)) >> 0 & 0x000000FF));
                else
                    *((uint*)(pBmpImage + (ImageHeight - 1) * rowsize + x * colors)) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
            }
            // The bottom-right pixel is a blue site: red is the upper-left diagonal and green the
            // mean of the samples above and to the left.
            x = ImageWidth - 2;
            R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x));
            G = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x + 1));
            G2 = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x));
            B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x + 1));

            // the last pixel is written byte by byte so nothing is written past the end of the buffer
            byte* pLastPixel = pBmpImage + (ImageHeight - 1) * rowsize + (ImageWidth - 1) * colors;
            // The value is built as a uint like every other pixel, then split low byte first so
            // this pixel's memory layout matches the one the uint stores produce on a
            // little-endian machine.
            uint lastPixel;
            if (swapRednBlue)
                lastPixel = (((B) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
            else
                lastPixel = (((R) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
            *(pLastPixel + 0) = (byte)(lastPixel & 0x000000FF);
            *(pLastPixel + 1) = (byte)((lastPixel >> 8) & 0x000000FF);
            *(pLastPixel + 2) = (byte)((lastPixel >> 16) & 0x000000FF);
        }


        /// <summary>
        /// Uses the same neighbour choices and write order as ConvertBayer, but stores one uint per
        /// pixel at index y*ImageWidth + x, so pLargeImage must hold ImageWidth*ImageHeight uints.
        /// Bits 24-31 are always zero because every mask drops them.
        /// </summary>
        unsafe public static void ConvertLargeBayer32(byte* pBayerImage, uint* pLargeImage, int ImageWidth, int ImageHeight, bool swapRednBlue)
        {
            uint R, G, B, R1, R2, R3, R4, G1, G2, G3, G4, B1, B2, B3, B4;
            {
                // Top-left red site: blue from the diagonal, green from the mean of right and
                // below.
                R = *(pBayerImage + 0);
                B = *(pBayerImage + ImageWidth + 1);
                G = *(pBayerImage + 1);
                G2 = *(pBayerImage + ImageWidth);
                // Each pixel gets its own uint, so no store reaches a neighbour's slot and write
                // order doesn't matter for correctness here.
                if (swapRednBlue)
                    *(pLargeImage + 0) = (((B) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                else
                    *(pLargeImage + 0) = (((R) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
            }


            int x, i;  // Src X                      
            // For width 8 this covers row 0 columns 1..6, leaving column 7 for the block after the
            // loop.
            for (x = 0; x < ImageWidth / 2 - 1; x++)
            {
                // Green site in the top row: red from left and right, blue from directly below.
                i = x * 2 + 1;
                {
                    R = *(pBayerImage + (i - 1));
                    R1 = *(pBayerImage + (i + 1));
                    G = *(pBayerImage + (i + 0));
                    B = *(pBayerImage + (ImageWidth + i + 0));
                    if (swapRednBlue)
                        *(pLargeImage + i) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R + R1) / 2) >> 0 & 0x000000FF);
                    else
                        *(pLargeImage + i) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
                }


                // Red site in the top row: green from three neighbours, blue from the two lower
                // diagonals.
                i = x * 2 + 2;
                {
                    R = *(pBayerImage + (i + 0));
                    G = *(pBayerImage + (i - 1));
                    G2 = *(pBayerImage + (ImageWidth + i + 0));
                    G3 = *(pBayerImage + (i + 1));

                    B = *(pBayerImage + (ImageWidth + i - 1));
                    B2 = *(pBayerImage + (ImageWidth + i + 1));

                    if (swapRednBlue)
                        *(pLargeImage + i) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                    else
                        *(pLargeImage + i) = (((R) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);

                }
            }

            {
                // Top-right green site: one red neighbour to the left and one blue neighbour
                // below.
                R = *(pBayerImage + (ImageWidth - 2));
                G = *(pBayerImage + (ImageWidth - 1));

                B = *(pBayerImage + (ImageWidth + ImageWidth - 1));

                if (swapRednBlue)
                    *(pLargeImage + (ImageWidth - 1)) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                else
                    *(pLargeImage + (ImageWidth - 1)) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
            }


            int y, j;      
            // Row pairs as in ConvertBayer: for height 6 rows 1 to 4 are filled here and row 5
            // afterwards.
            for (y = 0; y < ImageHeight / 2 - 1; y++)
            {
                // Green/blue row; with no padding the index is just j*ImageWidth + x, e.g. width 8
                // and j = 1 put x = 0 at index 8.
                j = y * 2 + 1;
                x = 0;
                {
                    R = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    R1 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                    G = *(pBayerImage + ((j + 0) * ImageWidth + x));
                    B = *(pBayerImage + ((j + 0) * ImageWidth + x + 1));
                    if (swapRednBlue)
                        *(pLargeImage + j * ImageWidth + x) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R + R1) / 2) >> 0 & 0x000000FF);
                    else
                        *(pLargeImage + j * ImageWidth + x) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
                }

                // Column pairs across the inner part of the green/blue row.
                for (int col = 0; col < ImageWidth / 2 - 1; col++)
                {
                    // Blue site: four diagonal reds and four orthogonal greens are averaged.
                    x = col * 2 + 1;
                    {
                        R = *(pBayerImage + ((j - 1) * ImageWidth + x - 1));
                        R1 = *(pBayerImage + ((j + 1) * ImageWidth + x - 1));
                        R2 = *(pBayerImage + ((j - 1) * ImageWidth + x + 1));
                        R3 = *(pBayerImage + ((j + 1) * ImageWidth + x + 1));

                        G = *(pBayerImage + ((j + 0) * ImageWidth + x - 1));
                        G2 = *(pBayerImage + ((j - 1) * ImageWidth + x));
                        G3 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                        G4 = *(pBayerImage + ((j + 0) * ImageWidth + x + 1));

                        B = *(pBayerImage + ((j + 0) * ImageWidth + x));

                        if (swapRednBlue)
                            *(pLargeImage + j * ImageWidth + x) = (((B) << 16) & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + ((((R + R1 + R2 + R3) / 4)) >> 0 & 0x000000FF);
                        else
                            *(pLargeImage + j * ImageWidth + x) = (((R + R1 + R2 + R3) / 4) << 16 & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
                    }


                    // Green site in a green/blue row: vertical reds and horizontal blues are
                    // averaged.
                    x = col * 2 + 2;
                    {
                        R = *(pBayerImage + ((j - 1) * ImageWidth + x));
                        R1 = *(pBayerImage + ((j + 1) * ImageWidth + x));

                        G = *(pBayerImage + ((j + 0) * ImageWidth + x));
                        B = *(pBayerImage + ((j + 0) * ImageWidth + x - 1));
                        B2 = *(pBayerImage + ((j + 0) * ImageWidth + x + 1));

                        if (swapRednBlue)
                            *(pLargeImage + j * ImageWidth + x) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
                        else
                            *(pLargeImage + j * ImageWidth + x) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
                    }
                }


                // Right-edge blue site: two left diagonals for red and three neighbours for green.
                x = ImageWidth - 1;
                {
                    R = *(pBayerImage + ((j - 1) * ImageWidth + x - 1));
                    R1 = *(pBayerImage + ((j + 1) * ImageWidth + x - 1));

                    G = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    G2 = *(pBayerImage + ((j + 0) * ImageWidth + x - 1));
                    G3 = *(pBayerImage + ((j + 1) * ImageWidth + x));

                    B = *(pBayerImage + ((j + 0) * ImageWidth + x));

                    if (swapRednBlue)
                        *(pLargeImage + j * ImageWidth + x) = (((B) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
                    else
                        *(pLargeImage + j * ImageWidth + x) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
                }


                //----------------------- 2nd line

                j = y * 2 + 2;
                // Left-edge red site of the red/green row: green from above, below and right, blue
                // from the right diagonals.
                x = 0;
                {
                    R = *(pBayerImage + (j * ImageWidth + x));
                    G = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    G2 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                    G3 = *(pBayerImage + (j * ImageWidth + x + 1));

                    B = *(pBayerImage + ((j - 1) * ImageWidth + x + 1));
                    B2 = *(pBayerImage + ((j + 1) * ImageWidth + x + 1));

                    if (swapRednBlue)
                        *(pLargeImage + j * ImageWidth + x) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                    else
                        *(pLargeImage + j * ImageWidth + x) = (((R) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + ((((B + B2) / 2)) >> 0 & 0x000000FF);
                }

                // Column pairs across the inner part of the red/green row.
                for (int col = 0; col < ImageWidth / 2 - 1; col++)
                {
                    // Green site in a red/green row: horizontal reds, vertical blues.
                    x = col * 2 + 1;
                    {
                        R = *(pBayerImage + (j * ImageWidth + x - 1));
                        R1 = *(pBayerImage + (j * ImageWidth + x + 1));

                        G = *(pBayerImage + (j * ImageWidth + x));
                        B = *(pBayerImage + ((j - 1) * ImageWidth + x));
                        B2 = *(pBayerImage + ((j + 1) * ImageWidth + x));

                        if (swapRednBlue)
                            *(pLargeImage + j * ImageWidth + x) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
                        else
                            *(pLargeImage + j * ImageWidth + x) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
                    }

                    // Red site: four orthogonal greens and four diagonal blues.
                    x = col * 2 + 2;
                    {
                        R = *(pBayerImage + (j * ImageWidth + x));

                        G = *(pBayerImage + (j * ImageWidth + x - 1));
                        G2 = *(pBayerImage + ((j - 1) * ImageWidth + x));
                        G3 = *(pBayerImage + ((j + 1) * ImageWidth + x));
                        G4 = *(pBayerImage + (j * ImageWidth + x + 1));

                        B = *(pBayerImage + ((j - 1) * ImageWidth + x - 1));
                        B2 = *(pBayerImage + ((j + 1) * ImageWidth + x - 1));
                        B3 = *(pBayerImage + ((j - 1) * ImageWidth + x + 1));
                        B4 = *(pBayerImage + ((j + 1) * ImageWidth + x + 1));

                        if (swapRednBlue)
                            *(pLargeImage + j * ImageWidth + x) = (((B + B2 + B3 + B4) / 4) << 16 & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + ((((R)) >> 0 & 0x000000FF));
                        else
                            *(pLargeImage + j * ImageWidth + x) = (((R) << 16) & 0x00FF0000) + (((G + G2 + G3 + G4) / 4) << 8 & 0x0000FF00) + ((((B + B2 + B3 + B4) / 4)) >> 0 & 0x000000FF);
                    }
                }


                // Right-edge green site: red from the left, blue from above and below.
                x = ImageWidth - 1;
                j = y * 2 + 2;
                {
                    R = *(pBayerImage + (j * ImageWidth + x - 1));

                    G = *(pBayerImage + (j * ImageWidth + x));

                    B = *(pBayerImage + ((j - 1) * ImageWidth + x));
                    B2 = *(pBayerImage + ((j + 1) * ImageWidth + x));

                    if (swapRednBlue)
                        *(pLargeImage + j * ImageWidth + x) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R)) >> 0 & 0x000000FF));
                    else
                        *(pLargeImage + j * ImageWidth + x) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
                }
            }


            {
                // Bottom-left green site: red from above, blue from the right, since no row lies
                // below.
                R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth));
                G = *(pBayerImage + ((ImageHeight - 1) * ImageWidth));

                B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + 1));

                if (swapRednBlue)
                    *(pLargeImage + (ImageHeight - 1) * ImageWidth) = (((B) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
                else
                    *(pLargeImage + (ImageHeight - 1) * ImageWidth) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
            }

            // Bottom-row column pairs, taking neighbours from the row above only.
            for (int col = 0; col < ImageWidth / 2 - 1; col++)
            {
                // Blue site: red from the two upper diagonals, green from left, above and right.
                x = col * 2 + 1;

                R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x - 1));
                R1 = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x + 1));

                G = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x - 1));
                G2 = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x));
                G3 = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x + 1));

                B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x));

                if (swapRednBlue)
                    *(pLargeImage + (ImageHeight - 1) * ImageWidth + x) = (((B) << 16) & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + ((((R + R1) / 2)) >> 0 & 0x000000FF);
                else
                    *(pLargeImage + (ImageHeight - 1) * ImageWidth + x) = (((R + R1) / 2) << 16 & 0x00FF0000) + (((G + G2 + G3) / 3) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);


                // Green site: red from above, blue averaged from left and right.
                x = col * 2 + 2;
                R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x));
                G = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x));

                B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x - 1));
                B2 = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x + 1));

                if (swapRednBlue)
                    *(pLargeImage + (ImageHeight - 1) * ImageWidth + x) = (((B + B2) / 2) << 16 & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + ((((R)) >> 0 & 0x000000FF));
                else
                    *(pLargeImage + (ImageHeight - 1) * ImageWidth + x) = (((R) << 16) & 0x00FF0000) + (((G) << 8) & 0x0000FF00) + (((B + B2) / 2) >> 0 & 0x000000FF);
            }

            //last row, last col

            x = ImageWidth - 2;
            // Bottom-right blue site: red from the upper-left diagonal, green from above and left;
            // a plain uint store suffices because the output slot is exactly four bytes.
            R = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x));
            G = *(pBayerImage + ((ImageHeight - 2) * ImageWidth + x + 1));
            G2 = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x));

            B = *(pBayerImage + ((ImageHeight - 1) * ImageWidth + x + 1));

            if (swapRednBlue)
                *(pLargeImage + (ImageHeight - 1) * ImageWidth + (ImageWidth - 1)) = (((B) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((R) >> 0) & 0x000000FF);
            else
                *(pLargeImage + (ImageHeight - 1) * ImageWidth + (ImageWidth - 1)) = (((R) << 16) & 0x00FF0000) + (((G + G2) / 2) << 8 & 0x0000FF00) + (((B) >> 0) & 0x000000FF);
        }



    }
}

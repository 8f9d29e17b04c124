using System;
using System.Collections.Generic;

namespace PopupDialogLib
{
    /// <summary>
    /// I put this in a class by itself instead of in the ImageViewer control where I initialy
    /// declared this because it could next up in other places if needed.
    /// </summary>
    public static class ImageViewButtonsHelper
    {
        /// <summary>
        /// Counts the flags set in the mask that map to a defined ImageViewButton. Bits with no
        /// matching button are ignored, so None gives 0.
        /// </summary>
        public static int Count(ImageViewButtons buttons)
        {
            int c = 0;

            foreach (ImageViewButton b in Enum.GetValues(typeof(ImageViewButton)))
            {
                // Each button's bit is 1 shifted left by its value, the same rule ImageViewButtons
                // uses. The two enums must stay in step.
                ImageViewButtons testMask = (ImageViewButtons)(1 << (int)b);

                if ((buttons & testMask) == testMask)
                {
                    c++;
                }
            }

            return c;
        }

        /// <summary>
        /// Returns the set buttons in enum order, for example OK before ZoomIn. An empty mask gives
        /// an empty list.
        /// </summary>
        public static List<ImageViewButton> ButtonsToList(ImageViewButtons buttons)
        {
            List<ImageViewButton> result = new List<ImageViewButton>();

            foreach (ImageViewButton b in Enum.GetValues(typeof(ImageViewButton)))
            {
                ImageViewButtons testMask = (ImageViewButtons)(1 << (int)b);

                if ((buttons & testMask) == testMask)
                {
                    result.Add(b);
                }
            }

            return result;
        }

        public static ImageViewButtons ButtonsFromButton(ImageViewButton btn)
        {
            return (ImageViewButtons)(1 << (int)btn);
        }
    }
}

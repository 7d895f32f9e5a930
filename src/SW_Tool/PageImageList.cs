/*
 * A list of images, adding no members beyond List<Image>.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;



namespace SW_Tool
{
    class PageImageList : List<Image>
    {    
    }
}

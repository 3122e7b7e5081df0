using System;

namespace IxveZo.PhotoSideBySide
{
    public partial class ImageArgs
    {
        public void SetRulerZoomFactor() { throw new NotImplementedException(); }
    }
}

// Stand-in for the Lyquidity UtilityLibrary ruler control, which no package registry serves.
using System;
using System.Windows.Forms;

namespace Lyquidity.UtilityLibrary.Controls
{
    public enum enumScaleMode { smPoints, smPixels, smCentimetres, smInches, smMillimetres }
    public enum enumOrientation { orHorizontal, orVertical }
    public enum enumRulerAlignment { raTopOrLeft, raMiddle, raBottomOrRight }

    public class RulerControl : Control
    {
        public class HooverValueEventArgs : EventArgs { public double Value; }
        public delegate void HooverValueEvent(object sender, HooverValueEventArgs e);
        public event HooverValueEvent HooverValue;
        public bool ActualSize { get; set; }
        public int DivisionMarkFactor { get; set; }
        public int Divisions { get; set; }
        public int MajorInterval { get; set; }
        public int MiddleMarkFactor { get; set; }
        public bool MouseTrackingOn { get; set; }
        public enumOrientation Orientation { get; set; }
        public enumRulerAlignment RulerAlignment { get; set; }
        public enumScaleMode ScaleMode { get; set; }
        public double StartValue { get; set; }
        public bool VerticalNumbers { get; set; }
        public double ZoomFactor { get; set; }
    }
}

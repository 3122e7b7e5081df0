/*
 * Static state shared by frmImage and its dialogs: the single form instance other forms reach
 * through Instance, two selected image paths starting empty, and a list of opened paths.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using IxveZo.PhotoSideBySide;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace IxveZo.PhotoSideBySide
{
  // <summary>
  // Global variables for frmImage
  // </summary>
  public partial class frmImage : CustomForm
  {    
    public static frmImage Instance = null;
    public static string SELECTED_FIRST_IMAGE_FILEPATH = "";
    public static string SELECTED_SECOND_IMAGE_FILEPATH = "";

    public static List<string> OpenedImageFilepaths = new List<string>();
  }
}

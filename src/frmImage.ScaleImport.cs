/*
 * Lets the user zoom the main and compare panes out together, toggle the pair of parallel-scroll
 * checks, and load a ruler scale stored for a chosen image file into either pane. The scale is
 * looked up in the piccomments table by the file's relative path, then the pane's zoom is
 * reapplied. Dispose also releases the bitmaps held by the pane arguments and picture boxes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Data;



namespace IxveZo.PhotoSideBySide
{
	public partial class frmImage : CustomForm
	{
		private void parallelZoomOutCompare_Click(object sender, System.EventArgs e)
		{
			// Both panes zoom out about their centres, compare first.
			ZoomOutCenter(CompareImageArgs);
			ZoomOutCenter(MainImageArgs);
		}

		private void parallelScrollMain_Click(object sender, System.EventArgs e)
		{
			// Each check is flipped on its own, so a mismatch stays a mismatch: main checked and
			// compare unchecked becomes main unchecked and compare checked.
			parallelScrollMain.Checked = !parallelScrollMain.Checked;
			parallelScrollCompare.Checked = !parallelScrollCompare.Checked;
		}

		private void picMain_Click(object sender, System.EventArgs e)
		{
			
		}

		private void tiMain_Click(object sender, System.EventArgs e)
		{
			
		}

		private void tiImportActualSizeScaleMain_Click(object sender, EventArgs e)
		{
			openFileDialog1.Filter = Module.ImageFilter;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string fileName;
				decimal rulerscale = 1;
				bool rulerwasset = false;
				// Any sender other than the main import item is treated as the compare pane.
				bool isMain = sender == tiImportActualSizeScaleMain;
				fileName = openFileDialog1.FileName;
				try
				{
					string path = Module.GetRelativePath(fileName);
					// With an empty relative path no lookup happens and neither pane changes.
					if (path != "")
					{
						DataTable dt = MDBAdapter.GetDataTableQuery("select * from [piccomments] where RelativePath='" + MDBAdapter.FixQuotes(path) + "'");
						// Only the first matching row is used; with no rows the pane keeps its
						// current scale.
						if (dt.Rows.Count > 0)
						{
							rulerscale = Convert.ToDecimal(dt.Rows[0]["rulerscale"]);
							rulerwasset = true;
							if (isMain)
							{
								MainImageArgs.RulerScaleWasSet = rulerwasset;
								MainImageArgs.RulerScale = rulerscale;
								MainImageArgs.SetRulerZoomFactor();
								// The zoom combo handler is called directly so the new ruler zoom
								// factor takes effect at once.
								Instance.cmbZoomMain_SelectedIndexChanged(MainImageArgs.CmbZoom, null);
							}
							else
							{
								CompareImageArgs.RulerScaleWasSet = rulerwasset;
								CompareImageArgs.RulerScale = rulerscale;
								CompareImageArgs.SetRulerZoomFactor();
								Instance.cmbZoomCompare_SelectedIndexChanged(CompareImageArgs.CmbZoom, null);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Module.ShowError(ex);
				}
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Bitmaps are released only on an explicit dispose when components exists.
			if( disposing && components != null )
			{
				if (MainImageArgs != null)
				{
					if (MainImageArgs.bmp != null)
						MainImageArgs.bmp.Dispose();
				}
				if (CompareImageArgs != null)
				{
					if (CompareImageArgs.bmp != null)
						CompareImageArgs.bmp.Dispose();
				}
				if (ActiveImageArgs != null)
				{
					if (ActiveImageArgs.bmp != null)
						ActiveImageArgs.bmp.Dispose();
				}
				if (picMain.Image != null)
				{
					picMain.Image.Dispose();
				}
				if (picCompare.Image != null)
				{
					picCompare.Image.Dispose();
				}
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
	}
}
